/*
 * Reads the program's start-up arguments: whether a remote channel switch is present and which
 * name follows it, and which files to open. Files come either from every argument after "-files"
 * or from the lines of the file named after "-list". Each lookup finds its switch by scanning the
 * whole array case-insensitively, so switches may appear in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralrilor.Digest
{
	class CommandLineFileExtractor
	{
		const string propParam = "-prop";
		const string filesParam = "-files";
		const string listParam = "-list";
		const string remoteParam = "-remote";

		public static bool IsNetRemoting(string[] args)
		{
			// A switch counts as present when the scan finds it at any index, including index 0.
			if (PropExistInCommandLine(args,remoteParam)!=-1)
				return true;
			return false;
		}

		public static string GetRemoteChannelName(string[] args)
		{
			int index = PropExistInCommandLine(args, remoteParam);
			// The channel name is the argument right after the switch, so "-remote x" yields "x".
			return args[index + 1];
		}

		public static IEnumerable<string> GetFileFromDigestCommandLine(string[] args)
		{
			// Stays null when neither switch is present, or when a switch is the last argument
			// with nothing after it.
			IEnumerable<string> files=null;

			if (PropExistInCommandLine(args,filesParam)!=-1)
			{
				int start = PropExistInCommandLine(args, filesParam);
				start = start + 1;
				if (start < args.Length)
				{
					files = CutFilesFromCommandLine(args, start);
				}
			}
			// Checked after "-files", so when both switches are given the list file's contents
			// replace the files collected from the command line.
			if (PropExistInCommandLine(args,listParam)!=-1)
			{
				int start = PropExistInCommandLine(args,listParam);
				start = start + 1;
				if (start < args.Length)
				{
					files = GetFilesFromList(args[start]);
				}
			}
			return files;
		}
		static int PropExistInCommandLine(string[] args, string prop)
		{
			// Both sides are lower-cased, so "-FILES" matches "-files"; the index of the first
			// match is returned.
			prop=prop.ToLower();
			for(int i=0;i<args.Length;i++)
			{
				if(args[i].ToLower()==prop)
					return i;
			}
			return -1;
		}
		static List<string> CutFilesFromCommandLine(string[] args, int startNumber)
		{
			var files = new List<string>();

			// Every argument from the start index to the end is taken as a file, e.g.
			// {"-files","a","b"} gives start 1 and the list {"a","b"}.
			for (int i = startNumber; i < args.Length; i++)
			{
				files.Add(args[i]);
			}
			return files;
		}
		static List<string> GetFilesFromList(string listFilename)
		{
			var f = new List<string>();
			try
			{
				using (var st = new StreamReader(listFilename))
				{
					// Peek returns -1 at end of stream, so each remaining line, empty ones
					// included, is added.
					while (st.Peek() >= 0)
					{
						f.Add(st.ReadLine());
					}
					st.Close();
				}
				// The list file is deleted only after all its lines were read; if reading throws,
				// the catch keeps the file and returns the lines read so far.
				File.Delete(listFilename);
			}
			catch (Exception) { }
			return f;
		}
	}
}
