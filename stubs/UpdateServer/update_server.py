#!/usr/bin/env python3
# Stand-in for the product's update server (the real one can't be had). It listens on
# 127.0.0.1 only and answers every GET with the newest version, read from a file on each
# request (default: version.txt beside this script), as plain text, e.g. "1.0.0.0".
# Usage: python3 update_server.py [port] [version-file]   (port defaults to 8732)
import http.server
import os
import sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8732
VERSION_FILE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "version.txt")


class Handler(http.server.BaseHTTPRequestHandler):
    """Answers any path with the version read from VERSION_FILE."""

    def do_GET(self):
        with open(VERSION_FILE, "r", encoding="utf-8") as f:
            body = f.read().strip().encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
