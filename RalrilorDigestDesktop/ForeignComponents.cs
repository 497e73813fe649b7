/*
 * Builds, once per process, a list of tab-separated lines (name, version text, web link)
 * describing helper components found beside the executable. The constructor probes three files. A
 * library's version comes from its file version resource. A text file's version is the highest
 * version number mentioned in its text. A component whose file is absent gets no line. Instance
 * creates the object lazily under a lock, so concurrent first calls share one instance.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
	class ForeignComponents
	{
		public List<string> ForeignComponentsList
		{
			get { return _foreignComponentsList; }
		}

		List<string> _foreignComponentsList = new List<string>();
		static ForeignComponents _instance = null;
		static readonly object padlock = new object();
		ForeignComponents()
		{
			string version;
			if (GetMaxVersion(Path.Combine("XPDF","README"), out version))
			{
				_foreignComponentsList.Add("XPDF\t" + version + "\thttp://www.foolabs.com/xpdf/");
			}
			if (GetFileVersion(@"Morph\AotMorph.dll", out version))
			{
				_foreignComponentsList.Add("AOT\t" + version + "\thttp://www.aot.ru");
			}
			if (GetFileVersion(@"7zxa.dll", out version))
			{
				_foreignComponentsList.Add("7zip\t" + version + "\thttp://www.7-zip.org");
			}

		}
		public static ForeignComponents Instance
		{
			get
			{
				lock (padlock)
				{
					if (_instance == null)
					{
						_instance = new ForeignComponents();
					}
					return _instance;
				}
			}
		}

		bool GetFileVersion(string filename, out string version)
		{
			version = "";
			string path = Path.Combine(IOSync.ExeDirectory, filename);
			if (File.Exists(path))
			{
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);

				version = "Version: " + (info.FileVersion == null ? "no data" : info.FileVersion.Replace(',', '.').Replace(" ", string.Empty));
				return true;
			}
			return false;
		}
		bool GetMaxVersion(string filename, out string version)
		{
			version = "";
			// The floor "0.0" is both the comparison seed and the marker that no version was
			// found.
			string max = "0.0";
			string path = Path.Combine(IOSync.ExeDirectory, filename);
			if (File.Exists(path))
			{

				using (var sr = new StreamReader(path))
				{
					string content = sr.ReadToEnd();
					// Matches "version" in any letter case, an optional single separator
					// character, then two to four numeric parts of up to four digits each, joined
					// by "." or ",", with optional spaces.
					var regex = new Regex(@"[vV][eE][rR][sS][iI][oO][nN].?((?:[ ]?[0-9]{1,4}[.,]){1,3}[ ]?[0-9]{1,4})");
					foreach (Match m in regex.Matches(content))
					{

						string found = m.Groups[1].Value.Replace(',', '.').Replace(" ", string.Empty);
						// Version parses each part as an integer, so "3.02" equals 3.2. Given
						// "Version 3.02" and "version 3.3" in the text, 3.3 is kept.
						var foundVersion = new Version(found);
						var maxVersion = new Version(max);
						if (foundVersion > maxVersion)
							max = found;
					}
				}
				// An existing file with no match still returns true, with the text "no data".
				version = "Version: " + (max == "0.0" ? "no data" : max);
				return true;
			}
			return false;
		}
	}
}
