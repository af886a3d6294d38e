/*
 * Static helpers for a Windows Forms program. They copy, recycle and uniquely name files and
 * folders, expand backslash-separated wildcard paths, format sizes and locate user folders. They
 * also keep an ordered list of naming parameters in the current user's registry as zero-padded
 * numbered subkeys. populateParameters reads that list in key order and seeds defaults when it is
 * empty. renumberParameters rewrites it so key order matches array order. updateDynamicParameters
 * and incrementParameters change stored values in place, and filenameFromParameters joins the
 * resolved values into a relative path.
 */
using PostHaste;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

internal class Module1
{
	///<summary>DRCopyItem</summary>
	internal static bool DRCopyItem(string source, string dest)
	{
		// Directories go to the recursive copy. Plain files use File.Copy without overwrite, so an
		// existing destination throws and the method returns false.
		if (DRIsDirectory(source)) {
			return DRCopyDirectory(source, dest);
		}

		try {
			System.IO.File.Copy(source, dest);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRCopyItem

	///<summary>DRCopyDirectory</summary>
	internal static bool DRCopyDirectory(string source, string dest)
	{
		// Subfolders are copied before the files. The first failing subfolder returns false at
		// once, and items already copied stay where they are.
		try {
			// CreateDirectory does not fail when the folder already exists, but each file copy
			// below does not overwrite, so any existing file name makes the whole call return
			// false.
			System.IO.Directory.CreateDirectory(dest);

			string[] directories = System.IO.Directory.GetDirectories(source);
			for (int i = 0; i < directories.Length; ++i) {
				if (!DRCopyDirectory(directories[i], System.IO.Path.Combine(dest, System.IO.Path.GetFileName(directories[i])))) {
					return false;
				}
			}

			string[] files = System.IO.Directory.GetFiles(source);
			for (int j = 0; j < files.Length; ++j) {
				System.IO.File.Copy(files[j], System.IO.Path.Combine(dest, System.IO.Path.GetFileName(files[j])));
			}
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRCopyDirectory

	///<summary>DROpenInExplorer</summary>
	internal static bool DROpenInExplorer(string itemPath)
	{
		try {
			// The path goes straight to Process.Start. Any exception, such as a missing item, is
			// reported as false instead of being thrown.
			System.Diagnostics.Process.Start(itemPath);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DROpenInExplorer

	///<summary>DRUniqueNameForFile</summary>
	internal static string DRUniqueNameForFile(string filename)
	{
		if (!System.IO.File.Exists(filename)) {
			return filename;
		}

		int i = 1;

		string uniqueName = filename;
		// Numbering starts at 2 because i is incremented before its first use. For example, an
		// existing "C:\Jobs\report.txt" tries "C:\Jobs\report 2.txt", then "report 3.txt", until a
		// free name is found. A name with no extension just gets the number appended, as in "notes
		// 2".
		while (System.IO.File.Exists(uniqueName)) {
			i++;
			uniqueName = System.IO.Path.ChangeExtension(filename, null) + ' ' + i.ToString();
			if (System.IO.Path.HasExtension(filename)) {
				uniqueName = System.IO.Path.ChangeExtension(uniqueName, System.IO.Path.GetExtension(filename));
			}
		}
		
		return uniqueName;
	} //DRUniqueNameForFile

	///<summary>DRFilesMatchingWildcardPath</summary>
	internal static System.Collections.ArrayList DRFilesMatchingWildcardPath(string wildcardPath)
	{
		// A null base means the wildcard path is resolved exactly as given.
		return DRFilesMatchingWildcardPathWithBase(wildcardPath, null);
	} //DRFilesMatchingWildcardPath

	///<summary>DRFilesMatchingWildcardPathWithBase</summary>
	internal static System.Collections.ArrayList DRFilesMatchingWildcardPathWithBase(string wildcardPath, string basePath)
	{
		System.Collections.ArrayList matches = new System.Collections.ArrayList();
		string fullPath = wildcardPath;

		if (basePath != null) {
			fullPath = System.IO.Path.Combine(basePath, wildcardPath);
		}

		// Without * or ? the combined path comes back as a one-item list, and its existence is not
		// checked.
		if (wildcardPath.IndexOf("*") == -1 && wildcardPath.IndexOf("?") == -1) {
			matches.Add(fullPath);
			return matches;
		}

		// Empty entries are dropped, so leading or doubled backslashes vanish. Each segment then
		// replaces the candidate list: literal segments filter it, and wildcard segments fan it
		// out.
		string[] pathItems = wildcardPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
		System.Collections.ArrayList possiblePaths = new System.Collections.ArrayList();

		// Without a base the candidate list starts empty, so only a drive segment such as "C:" can
		// seed it. A relative wildcard path with no base therefore yields an empty list.
		if (basePath != null) {
			possiblePaths.Add(basePath);
		}

		for(int i = 0; i < pathItems.Length; ++i) {
			string item = pathItems[i];
			Debug.WriteLine(string.Format("item: {0}", item));
			System.Collections.ArrayList newPaths = new System.Collections.ArrayList();
			if (item.IndexOf("*") == -1 && item.IndexOf("?") == -1) {
				// A segment ending in a colon is taken as a drive. With a base it resets the
				// candidates to the base; without one it becomes the drive root. For example,
				// "C:\Jobs\*.txt" goes to ["C:\"], then ["C:\Jobs"] if that folder exists, then
				// every .txt file in it.
				if (item.EndsWith(":")) {
					if (basePath != null) {
						newPaths.Add(basePath);
					}
					else {
						newPaths.Add(item + '\\');
					}
				}
				else {
					// A literal segment keeps only the candidates under which that name exists as
					// a file or folder.
					foreach (string tempItem in possiblePaths) {
						Debug.WriteLine(string.Format("tempitem: {0}", tempItem));
						if (DRPathItemExists(System.IO.Path.Combine(tempItem, item))) {
							newPaths.Add(System.IO.Path.Combine(tempItem, item));
						}
					}
				}
			}
			else {
				// Candidates that are not existing directories drop out. Each one that remains
				// contributes its matching files first and then its matching subfolders, so one
				// pattern can match both kinds.
				foreach (string possiblePath in possiblePaths) {
					System.Diagnostics.Debug.WriteLine(string.Format("tempitem2: {0}", possiblePath));
					if (DRPathItemExists(possiblePath) && DRIsDirectory(possiblePath)) {
						string[] files = System.IO.Directory.GetFiles(possiblePath, item);
						int k = 0;
						while (k < files.Length) {
							string file = files[k];
							Debug.WriteLine(string.Format("file: {0}", file));
							if (DRPathItemExists(System.IO.Path.Combine(possiblePath, System.IO.Path.GetFileName(file)))) {
								newPaths.Add(System.IO.Path.Combine(possiblePath, System.IO.Path.GetFileName(file)));
							}
							++k;
						}
						string[] directories = System.IO.Directory.GetDirectories(possiblePath, item);
						int j = 0;
						while (j < directories.Length) {
							string directory = directories[j];
							Debug.WriteLine(string.Format("dir: {0}", directory));
							if (DRPathItemExists(System.IO.Path.Combine(possiblePath, System.IO.Path.GetFileName(directory)))) {
								newPaths.Add(System.IO.Path.Combine(possiblePath, System.IO.Path.GetFileName(directory)));
							}
							++j;
						}
					}
				}
			}
			// Once the list is empty, later segments cannot refill it, so a path with no matches
			// returns an empty ArrayList of strings.
			possiblePaths = newPaths;
		}
		return possiblePaths;
	} //DRFilesMatchingWildcardPathWithBase

	///<summary>DRUniqueNameForDirectory</summary>
	internal static string DRUniqueNameForDirectory(string filename)
	{
		if (!System.IO.Directory.Exists(filename)) {
			return filename;
		}

		int i = 1;

		string uniqueName = filename;
		// Same numbering as the file version, but it checks folders. A folder named "Project.v1"
		// counts as having the extension ".v1", so its next free name is "Project 2.v1" rather
		// than "Project.v1 2".
		while (System.IO.Directory.Exists(uniqueName)) {
			i++;
			uniqueName = System.IO.Path.ChangeExtension(filename, null) + ' ' + i.ToString();
			if (System.IO.Path.HasExtension(filename)) {
				uniqueName = System.IO.Path.ChangeExtension(uniqueName, System.IO.Path.GetExtension(filename));
			}
		}
		
		return uniqueName;
	} //DRUniqueNameForDirectory

	///<summary>DRIsDirectory</summary>
	internal static bool DRIsDirectory(string itemPath)
	{
		bool result;
		try {
			// GetAttributes throws for a missing or inaccessible path, so such paths report false
			// rather than raising.
			result = ((System.IO.File.GetAttributes(itemPath) & FileAttributes.Directory) == FileAttributes.Directory);
		}
		catch(Exception) {
			result = false;
		}
		return result;
	} //DRIsDirectory

	///<summary>DRPathItemExists</summary>
	internal static bool DRPathItemExists(string itemPath)
	{
		// The result is true when the path exists as either a directory or a file.
		if (DRIsDirectory(itemPath)) {
			return System.IO.Directory.Exists(itemPath);
		}

		return System.IO.File.Exists(itemPath);
	} //DRPathItemExists

	///<summary>DRRecycleDirectory</summary>
	internal static bool DRRecycleDirectory(string dirPath)
	{
		try {
			// The folder goes to the Recycle Bin rather than being deleted outright. Only error
			// dialogs are shown, and a user cancel does nothing instead of throwing. Any exception
			// becomes false.
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(dirPath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRRecycleDirectory

	///<summary>DRRecycleFile</summary>
	internal static bool DRRecycleFile(string filePath)
	{
		try {
			// Same Recycle Bin behaviour as the folder version, applied to a single file.
			Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
			return true;
		}
		catch (Exception) {
			return false;
		}
	} //DRRecycleFile

	///<summary>DRFormatFileSize</summary>
	internal static string DRFormatFileSize(double filesize)
	{
		// Each step divides by another 1024 and rounds to two decimals using the current culture's
		// number format. For example, 512 gives "512 B", 1536 gives "1.5 KB" and 5000000 gives
		// "4.77 MB". Anything at or above 1024 GB is shown in TB.
		if (filesize < 1024.0) {
			return filesize.ToString() + " B";
		}

		if (filesize < 1048576.0) {
			return Math.Round(filesize / 1024.0, 2).ToString() + " KB";
		}

		if (filesize < 1073741824.0) {
			return Math.Round(filesize / 1024.0 / 1024.0, 2).ToString() + " MB";
		}

		if (filesize < 1099511627776.0) {
			return Math.Round(filesize / 1024.0 / 1024.0 / 1024.0, 2).ToString() + " GB";
		}

		return Math.Round(filesize / 1024.0 / 1024.0 / 1024.0 / 1024.0, 2).ToString() + " TB";
	} //DRFormatFileSize

	///<summary>DRSanitizeFilename</summary>
	internal static string DRSanitizeFilename(string filename)
	{
		// Backslash and colon are left in place, so a full path with a drive and folders survives.
		// DRStripInvalidFileChars removes those two as well when the result must be a single name.
		filename = filename.Replace("?", "");
		filename = filename.Replace("/", "");
		filename = filename.Replace("*", "");
		filename = filename.Replace("\"", "");
		filename = filename.Replace("<", "");
		filename = filename.Replace("|", "");
		return filename.Replace(">", "");
	} //DRSanitizeFilename

	///<summary>DRStripInvalidFileChars</summary>
	internal static string DRStripInvalidFileChars(string filename)
	{
		filename = DRSanitizeFilename(filename);
		filename = filename.Replace("\\", "");
		return filename.Replace(":", "");
	} //DRStripInvalidFileChars

	///<summary>DRDocumentsDirectory</summary>
	internal static string DRDocumentsDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
	} //DRDocumentsDirectory

	///<summary>DRDesktopDirectory</summary>
	internal static string DRDesktopDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
	} //DRDesktopDirectory

	///<summary>DRAppDataDirectory</summary>
	internal static string DRAppDataDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
	} //DRAppDataDirectory

	///<summary>DRProgramFilesDirectory</summary>
	internal static string DRProgramFilesDirectory()
	{
		string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
		// When the Program Files lookup yields an empty string, the application's own base
		// directory is returned instead.
		if (programFiles.Length == 0) {
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		return programFiles;
	} //DRProgramFilesDirectory

	///<summary>DRPublicDocumentsDirectory</summary>
	internal static string DRPublicDocumentsDirectory()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
	} //DRPublicDocumentsDirectory

	///<summary>populateParameters</summary>
	internal static DRParameter[] populateParameters(bool startup)
	{
		DRParameter[] parameters;
		// CreateSubKey opens the key or creates it, so the parameter list key always exists after
		// this line.
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");

		// An empty list is seeded with the defaults and then reopened, so SubKeyCount reflects the
		// new subkeys.
		if (p.SubKeyCount == 0) {
			setupDefaultParameters();
			p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		}

		parameters = new DRParameter[p.SubKeyCount];
		string[] paramKeyStrings = p.GetSubKeyNames();
		// The four-digit zero-padded names written by renumberParameters make this ordinal sort
		// match the intended order. The array index here is the same index that
		// removeParameterAtIndex expects.
		Array.Sort(paramKeyStrings);

		int i = 0;
		foreach (string paramKeyString in paramKeyStrings) {
			RegistryKey paramKey = p.OpenSubKey(paramKeyString);

			parameters[i] = new DRParameter();

			parameters[i].name = paramKey.GetValue("name", "Unknown").ToString();
			parameters[i].value = paramKey.GetValue("value", "").ToString();
			// The stored type must be a DWORD for this cast. A missing value falls back to the
			// manual type.
			parameters[i].type = (int)paramKey.GetValue("type", (int)DRParameter.DRParameterType.typeManual);
			parameters[i].defaultVal = paramKey.GetValue("defaultVal", "").ToString();
			parameters[i].folderBreak = Convert.ToBoolean(paramKey.GetValue("folderBreak", false));
			parameters[i].historyEnabled = Convert.ToBoolean(paramKey.GetValue("historyEnabled", false));
			// The history is read as a multi-string value and stays null when absent.
			parameters[i].historyItems = (string[])paramKey.GetValue("history", null);
			parameters[i].useInPath = Convert.ToBoolean(paramKey.GetValue("useInPath", true));
			parameters[i].locked = Convert.ToBoolean(paramKey.GetValue("locked", false));
			parameters[i].cannotBeEmpty = Convert.ToBoolean(paramKey.GetValue("cannotBeEmpty", false));
			parameters[i].prefix = paramKey.GetValue("prefix", "").ToString();
			parameters[i].suffix = paramKey.GetValue("suffix", "").ToString();

			// At startup, a parameter that is not history-enabled, incremental or a counter, and
			// that has a value, reverts to its default. The other kinds keep the value from the
			// last run.
			if (startup) {
				if (!parameters[i].historyEnabled && parameters[i].type != (int)DRParameter.DRParameterType.typeIncremental && parameters[i].type != (int)DRParameter.DRParameterType.typeCounter && parameters[i].value.Length > 0) {
					parameters[i].value = parameters[i].defaultVal;
				}
			}
			
			paramKey.Close();
			++i;
		}

		p.Close();
		return parameters;
	} //populateParameters

	///<summary>renumberParameters</summary>
	internal static void renumberParameters()
	{
		renumberParameters(populateParameters(false));
	} //renumberParameters

	///<summary>renumberParameters</summary>
	internal static void renumberParameters(DRParameter[] parameters)
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = p.GetSubKeyNames();

		for (int i = 0; i < subKeyNames.Length; ++i) {
			// Every existing subkey is deleted before the array is written back, so gaps left by
			// removals disappear.
			p.DeleteSubKey(subKeyNames[i]);
		}

		for (int j = 0; j < parameters.Length; ++j) {
			// Keys are numbered from 1 and padded to four digits. Index 6 gives "0007", while
			// 12345 stays unpadded and would sort before "2000".
			string number = string.Format("{0}", j + 1);
			string keyName;
			if (number.Length < 4) {
				keyName = number.PadLeft(4, '0');
			}
			else {
				keyName = number;
			}

			if (keyName != null) {
				RegistryKey paramKey = p.CreateSubKey(keyName);
				// Each parameter writes its own fields into its freshly created key.
				parameters[j].SaveSettings(paramKey);
				paramKey.Close();
			}
		}

		p.Close();
	} //renumberParameters

	///<summary>removeParameterAtIndex</summary>
	internal static void removeParameterAtIndex(int paramIndex)
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] paramKeyNames = p.GetSubKeyNames();
		Array.Sort(paramKeyNames);
		// An index outside the sorted key list leaves the registry unchanged.
		if (paramIndex >= 0 && paramKeyNames.Length > paramIndex) {
			// After the removal, the list is reloaded and renumbered. For example, removing index
			// 1 from 0001, 0002 and 0003 leaves the keys 0001 and 0002.
			p.DeleteSubKeyTree(paramKeyNames[paramIndex], false);
			renumberParameters(populateParameters(false));
		}

		p.Close();
	} //removeParameterAtIndex

	///<summary>setupDefaultParameters</summary>
	internal static void setupDefaultParameters()
	{
		// Any existing parameters are wiped first, and then five fixed parameters are written as
		// 0001 to 0005.
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] paramKeyNames = p.GetSubKeyNames();
		for (int i = 0; i < paramKeyNames.Length; ++i) {
			p.DeleteSubKey(paramKeyNames[i]);
		}

		RegistryKey projectNumber = p.CreateSubKey("0001");
		projectNumber.SetValue("name", "Project Number");
		projectNumber.SetValue("value", "0001");
		projectNumber.SetValue("defaultVal", "0001");
		projectNumber.SetValue("type", (int)DRParameter.DRParameterType.typeIncremental);
		projectNumber.Close();

		RegistryKey client = p.CreateSubKey("0002");
		client.SetValue("name", "Client");
		client.SetValue("value", "Client");
		client.SetValue("defaultVal", "Client");
		client.SetValue("type", (int)DRParameter.DRParameterType.typeManual);
		client.SetValue("historyEnabled", true);
		client.Close();

		RegistryKey projectName = p.CreateSubKey("0003");
		projectName.SetValue("name", "Project Name");
		projectName.SetValue("value", "Project");
		projectName.SetValue("defaultVal", "Project");
		projectName.SetValue("type", (int)DRParameter.DRParameterType.typeManual);
		projectName.SetValue("historyEnabled", true);
		projectName.Close();

		RegistryKey date = p.CreateSubKey("0004");
		date.SetValue("name", "Date");
		// The date starts as today in yyyy-MM-dd. Its empty default means the startup reset in
		// populateParameters leaves it blank until updateDynamicParameters refreshes it.
		date.SetValue("value", DateTime.Now.ToString("yyyy-MM-dd"));
		date.SetValue("defaultVal", "");
		date.SetValue("type", (int)DRParameter.DRParameterType.typeDate);
		date.Close();

		RegistryKey user = p.CreateSubKey("0005");
		user.SetValue("name", "User");
		user.SetValue("value", Environment.UserName);
		user.SetValue("defaultVal", Environment.UserName);
		user.SetValue("type", (int)DRParameter.DRParameterType.typeUser);
		user.Close();

		p.Close();
	} //setupDefaultParameters

	///<summary>filenameFromParameters</summary>
	internal static string filenameFromParameters()
	{
		string filenameString;
		DRParameter[] parameters = populateParameters(false);
		RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		// A missing setting reads as 0, which turns strict naming off.
		bool strictNaming = System.Convert.ToBoolean(regKey.GetValue("strictNaming", 0));
		string separatorChar = regKey.GetValue("separatorChar", "_").ToString();

		if (separatorChar == null) {
			separatorChar = "";
		}

		regKey.Close();
		string finalpath = "";
		bool breakSet = false;

		for (int i = 0; i < parameters.Length; ++i) {
			filenameString = parameters[i].value;
			// A value may reference other parameters by [name], so it is resolved against the
			// whole list before use.
			filenameString = DRReplaceVariablesInString(filenameString, parameters);

			// The prefix and suffix are resolved too, and they are added only when the resolved
			// value is non-empty, so an empty parameter leaves no stray text.
			if (parameters[i].prefix != "" && filenameString != "") {
				filenameString = DRReplaceVariablesInString(parameters[i].prefix, parameters) + filenameString;
			}

			if (parameters[i].suffix != "" && filenameString != "") {
				filenameString = filenameString + DRReplaceVariablesInString(parameters[i].suffix, parameters);
			}

			if (parameters[i].useInPath) {
				// Strict naming keeps only letters, digits, underscore and hyphen, which also
				// drops spaces and dots.
				if (strictNaming) {
					StringBuilder stringBuilder = new StringBuilder();
					for (int j = 0; j < filenameString.Length; ++j) {
						char charAtIndex = filenameString[j];
						if (char.IsLetterOrDigit(charAtIndex) || charAtIndex.Equals('_') || charAtIndex.Equals('-')) {
							stringBuilder.Append(charAtIndex);
						}
					}
					filenameString = stringBuilder.ToString();
				}

				// All separators and reserved characters are stripped, so each value can only
				// become a single path segment.
				filenameString = DRStripInvalidFileChars(filenameString);
				// An empty value is skipped. If it carries a folder break, the break moves to the
				// next non-empty value.
				if (filenameString.Length <= 0) {
					if (parameters[i].folderBreak) {
						breakSet = true;
					}
				}
				else {
					// The first segment gets no leading separator. Later segments are joined with
					// the separator, or with a backslash when a break applies. For example, the
					// values "0042", "Acme" and "Launch" with "_" and a break on the second
					// parameter give "0042\Acme_Launch".
					if (finalpath.Length > 0) {
						if (!parameters[i].folderBreak && !breakSet) {
							finalpath += separatorChar;
						}
						else {
							finalpath += "\\";
						}
					}
					breakSet = false;
					finalpath += filenameString;
				}
			}
		}

		// The result is a relative path with no leading or trailing separator. It is empty when no
		// value survives.
		return finalpath;
	} //filenameFromParameters

	///<summary>postHasteTemplates</summary>
	internal static string[] postHasteTemplates()
	{
		// Callers get null when the template folder is missing. Otherwise they get the sorted full
		// paths of its subfolders whose names end in .pht.
		if (!Directory.Exists(DRPostHasteTemplateFolder())) {
			return null;
		}

		string[] templates = Directory.GetDirectories(DRPostHasteTemplateFolder(), "*.pht");
		Array.Sort(templates);
		return templates;
	} //postHasteTemplates

	///<summary>DRPostHasteTemplateFolder</summary>
	internal static string DRPostHasteTemplateFolder()
	{
		RegistryKey regKey = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		// A registry setting overrides the location. Without one, the folder is a fixed Templates
		// path under the user's Documents folder.
		string templateDirectory = regKey.GetValue("templateDirectory", Path.Combine(DRDocumentsDirectory(), "RalleNia\\Post Haste\\Templates")).ToString();
		regKey.Close();
		return templateDirectory;
	} //DRPostHasteTemplateFolder

	///<summary>updateDynamicParameters</summary>
	internal static void updateDynamicParameters()
	{
		RegistryKey settings = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste");
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = p.GetSubKeyNames();
		for (int i = 0; i < subKeyNames.Length; ++i) {
			string keyName = subKeyNames[i];
			RegistryKey paramKey = p.OpenSubKey(keyName, true);
			// A missing type reads as 0.
			int type = (int)paramKey.GetValue("type", 0);
			if (type == (int)DRParameter.DRParameterType.typeDate) {
				DateTime now = DateTime.Now;
				string dateFormat = settings.GetValue("dateFormat", "yyyy-MM-dd").ToString();
				if (dateFormat == null || dateFormat.Length == 0) {
					dateFormat = "yyyy-MM-dd";
				}

				// An invalid custom date format makes ToString throw, so the value falls back to
				// yyyy-MM-dd.
				try {
					paramKey.SetValue("value", now.ToString(dateFormat));
				}
				catch (Exception) {
					paramKey.SetValue("value", now.ToString("yyyy-MM-dd"));
				}
			}
			else if (type == (int)DRParameter.DRParameterType.typeUser) {
				// User parameters are refreshed to the current login name. Parameters of any other
				// type are left untouched.
				paramKey.SetValue("value", Environment.UserName);
			}
			paramKey.Close();
		}

		p.Close();
		settings.Close();
	} //updateDynamicParameters

	///<summary>incrementParameters</summary>
	internal static void incrementParameters()
	{
		RegistryKey p = Registry.CurrentUser.CreateSubKey("Software\\RalleNia\\Post Haste\\Parameters");
		string[] subKeyNames = p.GetSubKeyNames();
		for (int i = 0; i < subKeyNames.Length; ++i) {
			RegistryKey paramKey = p.OpenSubKey(subKeyNames[i], true);
			int type = (int)paramKey.GetValue("type", 0);
			if (type == (int)DRParameter.DRParameterType.typeIncremental) {
				// Only incremental parameters advance. A value that does not parse comes back
				// unchanged, and an empty result is not written.
				string newValue = DRAutoIncrementNumber(paramKey.GetValue("value", "").ToString());
				if (newValue != null && newValue.Length > 0) {
					paramKey.SetValue("value", newValue);
				}
			}
			paramKey.Close();
		}

		p.Close();
	} //incrementParameters

	///<summary>DRAutoIncrementNumber</summary>
	internal static string DRAutoIncrementNumber(string numString)
	{
		int number;
		string incremented;
		// The original width is kept by left-padding with zeros. For example, "0009" becomes
		// "0010", "9999" becomes "10000" because it only grows, and "A12" fails to parse and is
		// returned as is.
		int length = numString.Length;
		if (int.TryParse(numString, out number)) {
			number++;
			incremented = string.Format("{0}", number);

			string result;
			if (length > incremented.Length) {
				result = incremented.PadLeft(length, '0');
			}
			else {
				result = incremented;
			}
			return result;
		}

		return numString;
	} //DRAutoIncrementNumber

	///<summary>DRPadNumberString</summary>
	internal static string DRPadNumberString(string numString, int padLength)
	{
		// For example, "7" with a length of 3 gives "007". A string already at or beyond the
		// length is returned as is.
		if (padLength > numString.Length) {
			return numString.PadLeft(padLength, '0');
		}

		return numString;
	} //DRPadNumberString

	///<summary>DRReplaceVariablesInString</summary>
	internal static string DRReplaceVariablesInString(string text, DRParameter[] variables)
	{
		if (text.Contains("[")) {
			int closeIndex = -1;
			string filepath = "";
			int openIndex = text.IndexOf("[");
			bool atFirstVariable = true;
			if (openIndex != -1) {
				// Each pass resolves one [name] reference by matching the name case-insensitively
				// against the parameters. Literal text between two references is copied only once
				// something has been output. For example, "[Client]-[Project Name]" gives
				// "Acme-Launch", but with an empty Client it gives "Launch" and the hyphen is
				// dropped.
				do {
					if (filepath.Length > 0 && closeIndex != -1 && openIndex > closeIndex) {
						filepath += text.Substring(closeIndex + 1, openIndex - closeIndex - 1);
					}
					closeIndex = text.IndexOf("]", openIndex);
					if (closeIndex == -1) {
						// An unclosed bracket treats the rest of the text as the variable name.
						closeIndex = text.Length;
					}
					
					string variableName = text.Substring(openIndex + 1, closeIndex - openIndex - 1);
					for (int i = 0; i < variables.Length; ++i) {
						DRParameter parameter = variables[i];
						if (parameter.name.ToLower() == variableName.ToLower()) {
							// A matching parameter adds its value when the value is non-empty, or
							// when the reference neither starts the text nor closes at the end of
							// the extension-less file-name part. Literal text before the first
							// reference is copied once, ahead of the first value added.
							if (parameter.value.Length > 0 || openIndex > 0 || closeIndex < Path.GetFileNameWithoutExtension(text).Length - 1) {
								if (openIndex > 0 && filepath.Length == 0 && atFirstVariable) {
									filepath = text.Substring(0, openIndex);
								}
								filepath += parameter.value;
							}
						}
					}

					// A name matching no parameter adds nothing, and the scan resumes after its
					// closing bracket.
					openIndex = text.IndexOf("[", closeIndex);
					atFirstVariable = false;
				} while (openIndex != -1);
			}
			// Text that resolves to nothing, such as "[Unknown]" or a lone reference to an empty
			// parameter, returns an empty string rather than partial text.
			if (filepath.Length <= 0 && closeIndex >= Path.GetFileNameWithoutExtension(text).Length - 1) {
				return "";
			}
			// Any literal text after the last closing bracket is appended as is.
			if (closeIndex < text.Length - 1) {
				filepath += text.Substring(closeIndex + 1);
			}
			return filepath;
		}

		return text;
	} //DRReplaceVariablesInString

	///<summary>DRCheckForUpdates</summary>
	internal static void DRCheckForUpdates(bool userInitiated)
	{
		try {
			System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
			// The feed address comes from an assembly attribute. Its absence is raised as an
			// error, so it goes through the same logging path as a failed download.
			object[] attributes = asm.GetCustomAttributes(typeof(DRAppcastURLAttribute), false);
			if (attributes.Length == 0) {
				throw new Exception("no update feed address");
			}

			System.Xml.XmlDocument appcast = new System.Xml.XmlDocument();
			using (System.Net.WebClient client = new System.Net.WebClient()) {
				appcast.LoadXml(client.DownloadString(((DRAppcastURLAttribute)attributes[0]).Appcast));
			}

			Version newestVersion = null;
			string newestURL = null;
			// Every enclosure in the RSS feed is compared, and the highest version wins together
			// with its url. A missing or malformed version attribute makes the Version constructor
			// throw, which ends the check in the handler below.
			foreach (System.Xml.XmlElement enclosure in appcast.SelectNodes("/rss/channel/item/enclosure")) {
				Version version = new Version(enclosure.GetAttribute("version", "http://www.andymatuschak.org/xml-namespaces/sparkle"));
				if (newestVersion == null || version > newestVersion) {
					newestVersion = version;
					newestURL = enclosure.GetAttribute("url");
				}
			}

			if (newestVersion == null) {
				throw new Exception("the update feed lists no version");
			}

			Version currentVersion = asm.GetName().Version;
			// Version comparison works component by component, so 1.10 counts as newer than 1.9.
			// Accepting the prompt passes the download url to Process.Start.
			if (newestVersion > currentVersion) {
				if (MessageBox.Show(string.Format("Version {0} is available - you have version {1}. Would you like to download it now?", newestVersion, currentVersion), "Update available", MessageBoxButtons.YesNo) == DialogResult.Yes) {
					Process.Start(newestURL);
				}
			}
			else if (userInitiated) {
				MessageBox.Show(string.Format("You are running the latest version ({0}).", currentVersion), "No update available");
			}
		}
		catch (Exception ex) {
			// Every failure is logged and written to the console, but only a user-started check
			// shows a message box.
			DRLog.Log.Append(string.Format("Error checking for updates - {0}", ex.Message));
			Console.WriteLine(string.Format("Error checking for updates - {0}", ex.Message));
			if (userInitiated) {
				MessageBox.Show(string.Format("Error checking for updates - {0}", ex.Message));
			}
		}
	} //DRCheckForUpdates

	///<summary>Main</summary>
	[STAThread]
	internal static int Main(string[] args)
	{
		// Visual styles and text rendering must be set before any form is created.
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		// Passing -debug leaves App.OnUnhandled unregistered, so UI-thread exceptions reach the
		// default handling instead.
		if (Array.IndexOf(args, "-debug") == -1) {
			Application.ThreadException += new ThreadExceptionEventHandler(App.OnUnhandled);
		}

		// Run blocks until the main form closes, and the process then always exits with 0.
		Application.Run(new frmMain());
		return 0;
	} //Main
} //Module1
