#!/usr/bin/env python3
# Stand-in for the product's on-line activation server (the real one can't be had). It listens
# on 127.0.0.1 only and refuses every request: the page it returns carries the
# "<!-- activationError N -->" and "<!-- activationErrorMessage ... -->" comments the program
# reads, never an activation code. N is 1 (fields not filled) when the serial or the computer
# code is missing from the query, else 6 (licence number not in the database).
# The installer stand-in's ActLink points here, e.g.
#   http://127.0.0.1:8731/activate?lang=%lang%&serial=%ser%&compcode=%compCode%
# Usage: python3 activation_server.py [port]   (port defaults to 8731)
import http.server
import sys
import urllib.parse

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8731


class Handler(http.server.BaseHTTPRequestHandler):
    """Answers any path with a refusal page."""

    def do_GET(self):
        query = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query)
        if not query.get("serial") or not query.get("compcode"):
            code, message = 1, "All fields should be filled"
        else:
            code, message = 6, "Can't find entered license number in database"
        body = ("<html><body>\n<!-- activationError %d -->\n<!-- activationErrorMessage %s -->\n"
                "<p>Activation refused: %s</p>\n</body></html>\n" % (code, message, message)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
