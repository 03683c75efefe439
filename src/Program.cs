/*
 * Starts the application and keeps its persisted state in one static class. Startup builds two
 * byte lookup tables, reads layout and preview settings, may show a splash on a worker thread,
 * computes a trial countdown from a licence record and loads connection profiles, and only then
 * runs the main form. Preview settings, the licence record and profiles are plain-text key=value
 * files, read and written through an in-memory RichTextBox. The licence record can also be read
 * from registry values when its file cannot be read. Most state lives in public static fields of
 * AppSettings that the loaders fill and the savers write back. Keys, markers and paths are the
 * results of StringTable.qs calls, and each reader passes the same argument as its matching
 * writer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using easyDnc5;
using Microsoft.Win32;
using System.Threading;
using System.IO;
using System.Drawing;

public static class Program
{
	/// <summary>
	/// Runs startup, then the message loop on ParentForm; preview sizes are saved only after that
	/// form closes and Application.Run returns.
	/// </summary>
	[STAThread]
	public static void Main()
	{
		Start();
		Application.Run(AppSettings.ParentForm);
		AppSettings.SavePreferences();
	}

	/// <summary>
	/// Everything before the main window runs: tables, settings, splash, licence and profiles.
	/// </summary>
	public static void Start()
	{
		// The tables are built before anything else so that EncodeByte and DecodeByte work from
		// here on.
		AppSettings.BuildCodeTables();
		AppSettings.LoadLayoutSettings();
		AppSettings.LoadPreferences();
		if (AppSettings.ShowSplash)
		{
			// The splash is shown before the licence check and profile loading, which may show
			// message boxes or prompts, and it is hidden only once MainForm has been built.
			AppSettings.ToggleSplash(true);
		}
		// The licence check may itself write the record through ResetTrial. It returns -99 when no
		// record can be read and 0 when the count has run out, and any value below 1 locks the
		// application. The 60 that ResetTrial stores in CountdownSeconds is overwritten here by
		// the return value.
		AppSettings.CountdownSeconds = AppSettings.CheckLicenseStatus();
		if (AppSettings.CountdownSeconds < 1)
		{
			AppSettings.IsLocked = true;
		}
		AppSettings.LoadProducts();
		AppSettings.ParentForm = new MainForm();
		// Hiding cancels the splash worker, and the worker closes the splash on its own thread at
		// its next loop check.
		AppSettings.ToggleSplash(false);
	}
}

/// <summary>
/// Static holder for settings, licence state and profiles, plus the helpers that read and write
/// them. Every caller shares the same fields with no locking, and the splash worker reads
/// splashWorker from a second thread.
/// </summary>
public static class AppSettings
{
	/// <summary>
	/// Set once in Start and used as the MDI parent for the about form.
	/// </summary>
	public static MainForm ParentForm;
	/// <summary>
	/// Holds the current splash worker. ToggleSplash replaces it only when no worker is busy, and
	/// SplashWorker_DoWork polls it for cancellation.
	/// </summary>
	private static BackgroundWorker splashWorker;
	/// <summary>
	/// Win32 ShellExecute from Shell32; OpenTarget passes 0 as the window handle and 1 as the show
	/// command.
	/// </summary>
	[DllImport("Shell32.dll", EntryPoint = "ShellExecute")]
	private static extern int ShellExecute(uint hwnd, string operation, string file, string parameters, string directory, uint showCmd);
	/// <summary>
	/// Set by Start when the countdown is below 1.
	/// </summary>
	public static bool IsLocked = false;
	/// <summary>
	/// Chooses which prefix GenerateUserCode uses and whether FindLicenseFile tries its extra
	/// searches first.
	/// </summary>
	public static bool UseLegacyStore = false;
	public static string DataFileName = StringTable.qs(-1832549925);
	public static string ProductName = StringTable.qs(-1832549909);
	public static int WindowWidth = 200;
	public static int WindowHeight = 200;
	public static bool ShowSplash = true;
	public static int PreviewWidth = 700;
	public static int PreviewHeight = 450;
	public static string UserCode = string.Empty;
	/// <summary>
	/// A day count taken from the record's qa value or set by ResetTrial and RegisterUsage;
	/// CheckLicenseStatus subtracts it from today's count.
	/// </summary>
	public static int DayStamp = 0;
	/// <summary>
	/// Holds either the raw key last passed to ActivateKey or RegisterUsage, or the EncodeText form
	/// of the stored serial set by CheckLicenseStatus.
	/// </summary>
	public static string EncodedSerial = string.Empty;
	/// <summary>
	/// Holds the result of CheckLicenseStatus; ResetTrial also sets it to 60.
	/// </summary>
	public static int CountdownSeconds = 0;
	/// <summary>
	/// Counter stored as the record's qc value; RegisterUsage increments it and ResetTrial zeroes
	/// it.
	/// </summary>
	public static int UsageCount = 0;
	/// <summary>
	/// Indexed by byte values 0 to 128, so EncodeByte needs its argument in that range;
	/// BuildCodeTables fills it.
	/// </summary>
	private static byte[] keyCodes = new byte[129];
	/// <summary>
	/// Inverse of keyCodes, built by BuildCodeTables; unmapped entries from index 1 upward hold
	/// 0x10.
	/// </summary>
	private static byte[] shiftCodes = new byte[129];
	public static string[] SettingKeys = new[] { StringTable.qs(-1832537983), StringTable.qs(-1832549891), StringTable.qs(-1832549874), StringTable.qs(-1832549891), StringTable.qs(-1832549891), StringTable.qs(-1832546065), StringTable.qs(-1832549888) };
	/// <summary>
	/// Profiles file beside the executable: LoadProducts reads it, ExportProducts overwrites it and
	/// ImportLicenseFile copies into it.
	/// </summary>
	public static string DataFilePath = Application.StartupPath + StringTable.qs(-1832549872);
	/// <summary>
	/// One entry per profile block in the data file, in file order.
	/// </summary>
	public static List<SerialSettingsPanel> Products = new List<SerialSettingsPanel>();
	/// <summary>
	/// These defaults stay in place when the layout file is missing or lacks a key.
	/// </summary>
	public static int ThemeIndex = 9;
	public static int EditorFontSize = 9;
	public static int ThemeDensity = 9;

	/// <summary>
	/// Read from the executing assembly's metadata; ResetTrial stores its Build part in the record.
	/// </summary>
	public static Version GetAppVersion()
	{
		System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
		Version version = assembly.GetName().Version;
		return version;
	}

	/// <summary>
	/// Sums every byte and keeps the low eight bits. The modulo runs only above 255, which gives
	/// the same result as always reducing. Example: bytes 200 and 100 sum to 300, and 300 % 256
	/// returns 44. Empty input returns 0.
	/// </summary>
	public static byte ComputeChecksum(byte[] data)
	{
		int sum = 0;
		foreach (byte value in data)
		{
			sum += value;
		}
		if (sum > 255)
		{
			sum = sum % 256;
		}
		return (byte)sum;
	}

	/// <summary>
	/// Takes the leading run of digits and minus signs and parses it, stopping at the first other
	/// character. Anything that does not parse gives 0: an empty run, a misplaced sign or a value
	/// beyond int range. Example: "120ms" keeps "120" and returns 120, "-5x" returns -5, and both
	/// "x5" and "1-2" return 0.
	/// </summary>
	public static int ParseIntDigits(string text)
	{
		string digits = string.Empty;
		foreach (char character in text)
		{
			if ((character == '-' || Char.IsNumber(character)))
			{
				digits += character;
			}
			else
			{
				break;
			}
		}
		int number = 0;
		if (int.TryParse(digits, out number))
		{
			return number;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Raises both preview sizes to at least 300 and writes them as two key=value lines to a file
	/// under the common application data folder. A write failure is swallowed, and the method still
	/// returns true.
	/// </summary>
	public static bool SavePreferences()
	{
		RichTextBox writer = new RichTextBox();
		bool result = true;
		if (PreviewWidth < 300)
		{
			PreviewWidth = 300;
		}
		if (PreviewHeight < 300)
		{
			PreviewHeight = 300;
		}
		// Each SelectedText assignment inserts at the caret, which then moves past the inserted
		// text, so successive assignments append lines in order.
		writer.SelectionStart = writer.TextLength + 1;
		writer.SelectedText = StringTable.qs(-1832549832) + PreviewWidth + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549819) + PreviewHeight + StringTable.qs(-1832536128);
		try
		{
			writer.SaveFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + StringTable.qs(-1832549807), RichTextBoxStreamType.PlainText);
		}
		catch
		{
		}
		writer.Dispose();
		writer = null;
		return result;
	}

	/// <summary>
	/// Reads the file that SavePreferences writes. Only lines whose '=' is at index 5 or later are
	/// considered, and the key including '=' must match exactly. A missing or unreadable file
	/// leaves the current sizes unchanged, and the method still returns true.
	/// </summary>
	public static bool LoadPreferences()
	{
		RichTextBox reader = new RichTextBox();
		try
		{
			reader.LoadFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + StringTable.qs(-1832549807), RichTextBoxStreamType.PlainText);
			int separator = 0;
			foreach (string line in reader.Lines)
			{
				separator = line.IndexOf('=');
				if (separator > 4)
				{
					if (line.Substring(0, separator + 1) == StringTable.qs(-1832549832))
					{
						// ParseIntDigits turns a bad value into 0, which SavePreferences later
						// raises to 300.
						PreviewWidth = ParseIntDigits(line.Substring(separator + 1));
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549819))
					{
						PreviewHeight = ParseIntDigits(line.Substring(separator + 1));
					}
				}
			}
		}
		catch
		{
		}
		reader.Dispose();
		reader = null;
		return true;
	}

	/// <summary>
	/// Writes the seven record values as key=value lines, with a new stamp in place of the record's
	/// own qe value. It then waits, reads the file back and shows a message when the stamp read
	/// back differs. The return value reports only whether the write threw; the read-back check
	/// does not change it.
	/// </summary>
	private static bool SaveLicenseRecord(LicenseRecord record)
	{
		bool result = true;
		RichTextBox writer = new RichTextBox();
		// A value from 0 to 999 that the read-back below compares against.
		int stamp = System.DateTime.Now.Millisecond;
		writer.SelectionStart = writer.Text.Length + 1;
		writer.SelectedText = StringTable.qs(-1832549773) + record.pz + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549753) + record.qa + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549733) + record.qb + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549713) + record.qc + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549725) + record.qd + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549705) + stamp + StringTable.qs(-1832536128);
		writer.SelectedText = StringTable.qs(-1832549685) + record.qf + StringTable.qs(-1832536128);
		try
		{
			writer.SaveFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + StringTable.qs(-1832549665) + DataFileName, RichTextBoxStreamType.PlainText);
		}
		catch
		{
			result = false;
		}
		writer.Dispose();
		System.Windows.Forms.Application.DoEvents();
		// The pause pumps messages so the UI stays responsive before the file is read back;
		// ReadLicenseRecord uses the registry only when the file cannot be read.
		WaitMilliseconds(500);
		System.Windows.Forms.Application.DoEvents();
		// Reassigning the parameter affects only this method; the caller keeps its own reference.
		record = ReadLicenseRecord();
		if ((record.qe.Trim() != stamp.ToString()))
		{
			MessageBox.Show(StringTable.qs(-1832549680));
		}
		return result;
	}

	/// <summary>
	/// Fills a record from the data file in the common application data folder or, when that read
	/// fails, from values under a local-machine registry key. Only lines whose '=' is at index 4
	/// are matched, so only keys of four characters before '=' can match. A readable file returns
	/// at once without touching the registry.
	/// </summary>
	public static LicenseRecord ReadLicenseRecord()
	{
		bool directoryFound = true;
		LicenseRecord record = new LicenseRecord();
		RichTextBox reader = new RichTextBox();
		int separator = 0;
		try
		{
			reader.LoadFile(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + StringTable.qs(-1832549665) + DataFileName, RichTextBoxStreamType.PlainText);
			separator = 0;
			foreach (string line in reader.Lines)
			{
				separator = line.IndexOf('=');
				if (separator == 4)
				{
					if (line.Substring(0, separator + 1) == StringTable.qs(-1832549773))
					{
						record.pz = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549753))
					{
						record.qa = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549733))
					{
						record.qb = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549713))
					{
						record.qc = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549725))
					{
						record.qd = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549705))
					{
						record.qe = line.Substring(separator + 1);
					}
					else if (line.Substring(0, separator + 1) == StringTable.qs(-1832549685))
					{
						record.qf = line.Substring(separator + 1);
					}
				}
			}
			reader.Dispose();
			return record;
		}
		catch (DirectoryNotFoundException)
		{
			directoryFound = false;
		}
		catch
		{
		}
		reader.Dispose();
		Microsoft.Win32.RegistryKey licenseKey = Registry.LocalMachine.OpenSubKey(StringTable.qs(-1832549470));
		// Without the registry key, the result is null when the folder was missing, and otherwise
		// the record as parsed so far.
		if ((licenseKey == null))
		{
			if (!directoryFound)
			{
				return null;
			}
			else
			{
				return record;
			}
		}
		else
		{
			string serial = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549428)));
			// Registry values are used only when the serial value is longer than 10 characters.
			// Convert.ToString yields an empty string for a missing value, which fails this test.
			if ((serial.Length > 10))
			{
				record.pz = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549439)));
				record.qa = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549418)));
				record.qb = serial;
				record.qc = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549397)));
				record.qd = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549408)));
				record.qe = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832549387)));
				record.qf = Convert.ToString(licenseKey.GetValue(StringTable.qs(-1832547318)));
			}
			else
			{
				// With a short or missing serial and a missing folder, null is returned, and
				// CheckLicenseStatus then reports -99.
				if (!directoryFound)
				{
					return null;
				}
			}
			return record;
		}
	}

	/// <summary>
	/// Computes the value returned to Start. It is -99 without a record, and a fixed parsed value
	/// after a fresh ResetTrial or for a serial whose characters 14 and 15 match ComputeSumCheck of
	/// its first 14. Otherwise it is the days left from a fixed allowance, never below 0. Stored
	/// codes are kept in EncodeText form, and since EncodeText is its own inverse the same call
	/// decodes them.
	/// </summary>
	public static int CheckLicenseStatus()
	{
		LicenseRecord record = ReadLicenseRecord();
		string serial;
		if ((record == null))
		{
			return -99;
		}
		serial = string.Empty;
		// An empty decoded code starts a new record through ResetTrial.
		UserCode = EncodeText(record.pz);
		if ((UserCode == string.Empty))
		{
			ResetTrial(true);
			return ParseIntDigits(StringTable.qs(-1832546168));
		}
		serial = record.qb;
		// A serial longer than 15 characters is decoded and checked. If the decoded text contains
		// either of two marker strings, it is replaced by a fixed value and the day count
		// continues. Otherwise characters 14 and 15 must equal ComputeSumCheck of characters 0 to
		// 13 for the early return.
		if ((serial.Length > 15))
		{
			EncodedSerial = EncodeText(serial);
			if (((EncodedSerial.IndexOf(StringTable.qs(-1832547297)) > -1) | (EncodedSerial.IndexOf(StringTable.qs(-1832542281)) > -1)))
			{
				EncodedSerial = StringTable.qs(-1832547309);
			}
			else if ((ComputeSumCheck(EncodedSerial.Substring(0, 14)) == EncodedSerial.Substring(14, 2)))
			{
				return ParseIntDigits(StringTable.qs(-1832547292));
			}
		}
		else if ((serial.Length > 4))
		{
			EncodedSerial = EncodeText(serial);
		}
		else
		{
			EncodedSerial = string.Empty;
		}
		// The start date is built from parsed constant strings, and the same string supplies both
		// the month and the day.
		System.DateTime startDate = new System.DateTime(ParseIntDigits(StringTable.qs(-1832547270)), ParseIntDigits(StringTable.qs(-1832547249)), ParseIntDigits(StringTable.qs(-1832547249)));
		System.DateTime today = new System.DateTime();
		today = System.DateTime.Now.Date;
		System.TimeSpan elapsed = (today - startDate);
		int days = elapsed.Days;
		UsageCount = ParseIntDigits(record.qc);
		DayStamp = ParseIntDigits(record.qa);
		// Remaining days are the allowance minus the days elapsed since DayStamp. Example: with
		// days 5000 and DayStamp 4990, remaining is the parsed allowance minus 10.
		int remaining = (ParseIntDigits(StringTable.qs(-1832546168)) - (days - DayStamp));
		// This branch runs when DayStamp exceeds days by more than 65 minus the allowance. The
		// record is then restamped with today's count and its qf value incremented. Once qf is
		// above 2, the method shows a message and returns 0.
		if ((remaining > 65))
		{
			int resets = ParseIntDigits(record.qf);
			if ((resets > 2))
			{
				MessageBox.Show(StringTable.qs(-1832547258));
				return 0;
			}
			record.qa = days.ToString();
			record.qf = (resets + 1).ToString();
			SaveLicenseRecord(record);
			DayStamp = days;
		}
		if ((remaining > 0))
		{
			return remaining;
		}
		else
		{
			return 0;
		}
	}

	/// <summary>
	/// Starts a new record. It keeps or creates the user code, stamps the day count since a fixed
	/// base date, zeroes the usage count, clears the serial, stores the assembly build number, then
	/// saves. With force true a new code is always made; with false, only when UserCode is empty.
	/// </summary>
	public static bool ResetTrial(bool force)
	{
		if (force || UserCode == string.Empty)
		{
			UserCode = GenerateUserCode();
		}
		System.DateTime baseDate = new System.DateTime(2000, 1, 1);
		System.DateTime today = new System.DateTime();
		today = System.DateTime.Now.Date;
		System.TimeSpan elapsed = today - baseDate;
		DayStamp = elapsed.Days;
		UsageCount = 0;
		LicenseRecord record = new LicenseRecord();
		record.pz = EncodeText(UserCode);
		record.qa = DayStamp.ToString();
		record.qb = string.Empty;
		record.qc = UsageCount.ToString();
		record.qd = GetAppVersion().Build.ToString();
		SaveLicenseRecord(record);
		CountdownSeconds = 60;
		record = null;
		return true;
	}

	/// <summary>
	/// Maps each letter, digit, '-' and '_' to the character at the mirrored position in a
	/// 64-character alphabet (a-z, A-Z, 0-9, '-', '_'), leaving every other character as is.
	/// Position i goes to 63 - i, so applying the mapping twice returns the input. Example: 'a' at
	/// 0 becomes '_' at 63, and 'z' at 25 becomes 'M' at 38.
	/// </summary>
	public static string EncodeText(string text)
	{
		string result = string.Empty;
		int index = 0;
		List<char> alphabet = new List<char>();
		List<char> reversed = new List<char>();
		// '{' follows 'z', '[' follows 'Z' and ':' follows '9', so each loop stops after the last
		// letter or digit of its range.
		for (char letter = 'a'; (letter < '{'); letter++)
		{
			alphabet.Add(letter);
		}
		for (char letter = 'A'; (letter < '['); letter++)
		{
			alphabet.Add(letter);
		}
		for (char letter = '0'; (letter < ':'); letter++)
		{
			alphabet.Add(letter);
		}
		alphabet.Add('-');
		alphabet.Add('_');
		index = (alphabet.Count - 1);
		for (index = (alphabet.Count - 1); (index > -1); index--)
		{
			reversed.Add(alphabet[index]);
		}
		foreach (char character in text)
		{
			index = alphabet.IndexOf(character);
			if (index > -1)
			{
				result += (reversed[index]);
			}
			else
			{
				result += (character);
			}
		}
		return result;
	}

	/// <summary>
	/// Builds a code from one of two fixed prefixes, a random number from 111 to 998 and
	/// ComputeSumCheck of the machine name, and also stores it in UserCode. The int plus string
	/// concatenates, so number 500 with a check of "31" appends "50031" to the prefix.
	/// </summary>
	private static string GenerateUserCode()
	{
		System.Random random = new System.Random();
		int number = random.Next(111, 999);
		if (!UseLegacyStore)
		{
			UserCode = StringTable.qs(-1832546931);
		}
		else
		{
			UserCode = StringTable.qs(-1832546940);
		}
		UserCode = (UserCode + (number + ComputeSumCheck(System.Environment.MachineName)));
		return UserCode;
	}

	/// <summary>
	/// XORs the codes of characters from 1 to 127, skipping all others, and returns characters 3
	/// and 4 of the result padded to five digits. The XOR stays below 128, so the padded text is at
	/// most "00127". Example: "AB" gives 65 ^ 66 = 3, padded "00003", result "03".
	/// </summary>
	public static string ComputeXorHash(string text)
	{
		int code = 0;
		int hash = 0;
		char[] characters = text.ToCharArray();
		foreach (char character in characters)
		{
			code = (int)character;
			if (((code > 0) && (code < 128)))
			{
				hash = (hash ^ code);
			}
		}
		string result = (hash.ToString()).PadLeft(5, '0').Substring(3, 2);
		return result;
	}

	/// <summary>
	/// Adds every character code and returns characters 3 and 4 of the sum padded to five digits,
	/// which are its last two digits while the sum stays below 100000. Example: "AB" sums to 131,
	/// padded "00131", result "31". Empty text gives "00".
	/// </summary>
	public static string ComputeSumCheck(string text)
	{
		int sum = 0;
		char[] characters = text.ToCharArray();
		foreach (char character in characters)
		{
			int code = (int)character;
			sum = (sum + code);
		}
		string result = (sum.ToString()).PadLeft(5, '0').Substring(3, 2);
		return result;
	}

	/// <summary>
	/// Derives a digit string from UserCode. After each character, the last two digits of the
	/// running code sum are appended. The four digits at offset 8 are then replaced by 9999 minus
	/// their value, and ComputeSumCheck of the result is appended. UserCode needs at least six
	/// characters for the offset-8 slice to exist. Example: digits "1234" at that offset become
	/// "8765".
	/// </summary>
	public static string BuildSerialKey()
	{
		string key = string.Empty;
		int sum = 0;
		char[] characters = UserCode.ToCharArray();
		foreach (char character in characters)
		{
			int code = (int)character;
			sum = (sum + code);
			key = (key + ((sum.ToString()).Substring((sum.ToString()).Length - 2, 2)));
		}
		sum = System.Convert.ToInt32(key.Substring(8, 4));
		key = (key.Substring(0, 8) + ((9999 - sum).ToString() + key.Substring(12)));
		key = (key + (ComputeSumCheck(key)));
		return key;
	}

	/// <summary>
	/// Stores the key in EncodedSerial as given and writes its EncodeText form as the record's qb
	/// value, keeping the other values read from the record.
	/// </summary>
	public static bool ActivateKey(string key)
	{
		EncodedSerial = key;
		key = EncodeText(key);
		LicenseRecord record = ReadLicenseRecord();
		record.qb = key;
		SaveLicenseRecord(record);
		record = null;
		return true;
	}

	/// <summary>
	/// Like ActivateKey, but it also stamps the day count since the fixed base date, increments the
	/// usage count read from the record and sets qf to a fixed value before saving.
	/// </summary>
	public static bool RegisterUsage(string key)
	{
		EncodedSerial = key;
		key = EncodeText(key);
		System.DateTime baseDate = new System.DateTime(2000, 1, 1, 0, 0, 0);
		System.DateTime today = new System.DateTime();
		today = System.DateTime.Now.Date;
		System.TimeSpan elapsed = today - baseDate;
		DayStamp = elapsed.Days;
		LicenseRecord record = ReadLicenseRecord();
		if ((record != null))
		{
			record.qa = DayStamp.ToString();
			record.qb = key;
			UsageCount = ParseIntDigits(record.qc);
			UsageCount += 1;
			record.qc = UsageCount.ToString();
			record.qf = StringTable.qs(-1832544419);
		}
		SaveLicenseRecord(record);
		record = null;
		return true;
	}

	/// <summary>
	/// Loops, pumping messages, until more than the given number of milliseconds has passed, so the
	/// UI keeps repainting. It never sleeps, so the thread stays busy for the whole wait.
	/// </summary>
	public static void WaitMilliseconds(int milliseconds)
	{
		System.DateTime start = System.DateTime.Now;
		System.TimeSpan elapsed;
		while (true)
		{
			elapsed = System.DateTime.Now - start;
			System.Windows.Forms.Application.DoEvents();
			if ((elapsed.TotalMilliseconds > milliseconds))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Fills Products from the data file beside the executable. If that file cannot be read,
	/// ImportLicenseFile may copy one in after asking, and the read is tried once more; if neither
	/// read works, Products is left as it was. A line of at least five characters whose first three
	/// characters match a marker starts a new profile. Each key=value line with '=' at index 5 or
	/// later is applied to the latest profile.
	/// </summary>
	public static void LoadProducts()
	{
		int productIndex = 0;
		bool loaded = false;
		int separator = 0;
		RichTextBox reader = new RichTextBox();
		try
		{
			reader.LoadFile(DataFilePath, RichTextBoxStreamType.PlainText);
			loaded = true;
		}
		catch
		{
			if (ImportLicenseFile())
			{
				try
				{
					reader.LoadFile(DataFilePath, RichTextBoxStreamType.PlainText);
					loaded = true;
				}
				catch
				{
				}
			}
		}
		if (loaded)
		{
			// Cleared only after a successful read, so a failed load keeps the previously loaded
			// profiles.
			Products.Clear();
			foreach (string line in reader.Lines)
			{
				if (line.Length > 4)
				{
					if (line.Substring(0, 3) == StringTable.qs(-1832546917))
					{
						Products.Add(new SerialSettingsPanel());
						productIndex = Products.Count - 1;
					}
					separator = line.IndexOf('=');
					if ((separator > 4))
					{
						if (line.Substring(0, separator + 1) == StringTable.qs(-1832546927))
						{
							Products[productIndex].SetFileName(line.Substring(separator + 1));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546909))
						{
							Products[productIndex].Title = line.Substring(separator + 1);
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546896))
						{
							Products[productIndex].Progress = ParseIntDigits(line.Substring(separator + 1));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546850))
						{
							Products[productIndex].SetPortNumber(ParseIntDigits(line.Substring(separator + 1)));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546864))
						{
							Products[productIndex].SetMachineName(line.Substring(separator + 1));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546846))
						{
							// The legacy folder also fills send and receive folders that are still
							// empty at this point; send or receive lines later in the block
							// override it.
							Products[productIndex].SetLegacyFolder(line.Substring(separator + 1));
							if ((Products[productIndex].GetSendFolder() == string.Empty))
							{
								Products[productIndex].SetSendFolder(line.Substring(separator + 1));
							}
							if ((Products[productIndex].GetReceiveFolder() == string.Empty))
							{
								Products[productIndex].SetReceiveFolder(line.Substring(separator + 1));
							}
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546830))
						{
							Products[productIndex].SetReceiveFolder(line.Substring(separator + 1));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546813))
						{
							Products[productIndex].SetSendFolder(line.Substring(separator + 1));
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832546797))
						{
							if ((line.Substring(separator + 1) == StringTable.qs(-1832546779)))
							{
								Products[productIndex].AutoConnect = true;
							}
							else
							{
								Products[productIndex].AutoConnect = false;
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546757)))
						{
							// Example: 4 turns AutoConnect on and stores 1, 7 or -1 stores 1, and
							// 5 is kept.
							Products[productIndex].Version = ParseIntDigits(line.Substring(separator + 1));
							if ((Products[productIndex].Version < 0 || Products[productIndex].Version > 6))
							{
								Products[productIndex].Version = 1;
							}
							else if ((Products[productIndex].Version == 3 || Products[productIndex].Version == 4))
							{
								Products[productIndex].AutoConnect = true;
								Products[productIndex].Version = 1;
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546739)))
						{
							Products[productIndex].SetDataBitsText(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546723)))
						{
							Products[productIndex].Timeout = ParseIntDigits(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546706)))
						{
							Products[productIndex].SetStopBitsText(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546720)))
						{
							Products[productIndex].SetDelay(ParseIntDigits(line.Substring(separator + 1)));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546704)))
						{
							Products[productIndex].SetHandshakeText(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546688)))
						{
							Products[productIndex].SetBaudRate(ParseIntDigits(line.Substring(separator + 1)));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546671)))
						{
							if ((line.Substring(separator + 1) == StringTable.qs(-1832546779)))
							{
								Products[productIndex].IsVerbose = true;
							}
							else
							{
								Products[productIndex].IsVerbose = false;
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546652)))
						{
							Products[productIndex].SetDataBits(ParseIntDigits(line.Substring(separator + 1)));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546635)))
						{
							Products[productIndex].SetParityName(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546619)))
						{
							Products[productIndex].SetStopBits(ParseIntDigits(line.Substring(separator + 1)));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546602)))
						{
							Products[productIndex].SetLineEndings(line.Substring(separator + 1));
							// Unless the value contains one of two accepted sequences, a fixed
							// default replaces it.
							if (((Products[productIndex].GetLineEndings().IndexOf(StringTable.qs(-1832537803)) < 0) && (Products[productIndex].GetLineEndings().IndexOf(StringTable.qs(-1832538052)) < 0)))
							{
								Products[productIndex].SetLineEndings(StringTable.qs(-1832546206));
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546583)))
						{
							// A trimmed line of exactly six characters, key included, stores 999
							// instead of a parsed value.
							if ((line.Trim().Length == 6))
							{
								Products[productIndex].SetReadTimeout(999);
							}
							else
							{
								Products[productIndex].SetReadTimeout(ParseIntDigits(line.Substring(separator + 1)));
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546564)))
						{
							if ((line.Trim().Length == 6))
							{
								Products[productIndex].SetWriteTimeout(999);
							}
							else
							{
								Products[productIndex].SetWriteTimeout(ParseIntDigits(line.Substring(separator + 1)));
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546545)))
						{
							Products[productIndex].SetStartSequence(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546559)))
						{
							Products[productIndex].SetEndSequence(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546513)))
						{
							if ((line.Substring(separator + 1) == StringTable.qs(-1832546779)))
							{
								Products[productIndex].SetEchoEnabled(true);
							}
							else
							{
								Products[productIndex].SetEchoEnabled(false);
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546507)))
						{
							Products[productIndex].SetReceiveLineEnding(line.Substring(separator + 1));
							// Any value other than the first accepted one is replaced by the
							// second accepted one.
							if ((Products[productIndex].GetReceiveLineEnding() != StringTable.qs(-1832537803)))
							{
								Products[productIndex].SetReceiveLineEnding(StringTable.qs(-1832538052));
							}
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546494)))
						{
							// A second key also sets Timeout, so whichever appears later in the
							// block wins; ExportProducts writes both keys with the same value.
							Products[productIndex].Timeout = ParseIntDigits(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546479)))
						{
							Products[productIndex].RequestMarker = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546462)))
						{
							Products[productIndex].Theme = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546446)))
						{
							Products[productIndex].IdleSeconds = ParseIntDigits(line.Substring(separator + 1));
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546401)))
						{
							Products[productIndex].Format = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546388)))
						{
							Products[productIndex].Notes = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546377)))
						{
							Products[productIndex].Prefix = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546365)))
						{
							Products[productIndex].Endpoint = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546322)))
						{
							Products[productIndex].Region = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832546313)))
						{
							Products[productIndex].Suffix = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832548347)))
						{
							Products[productIndex].Owner = line.Substring(separator + 1);
						}
						else if ((line.Substring(0, separator + 1) == StringTable.qs(-1832548332)))
						{
							Products[productIndex].Label = line.Substring(separator + 1);
						}
						else if (line.Substring(0, separator + 1) == StringTable.qs(-1832548317))
						{
							Products[productIndex].Mode = ParseIntDigits(line.Substring(separator + 1));
						}
					}
				}
			}
			// After parsing, the fields are cleared, and empty folder fields are filled from
			// GetLegacyFolder(), or failing that from the executable's directory. Every profile
			// therefore ends up with both folders set.
			for (productIndex = 0; (productIndex < Products.Count); productIndex++)
			{
				if (((Products[productIndex].GetLegacyFolder() != string.Empty) && (Products[productIndex].GetLegacyFolder() != StringTable.qs(-1832548274))))
				{
					if ((Products[productIndex].GetSendFolder() == string.Empty))
					{
						Products[productIndex].SetSendFolder(Products[productIndex].GetLegacyFolder());
					}
					if ((Products[productIndex].GetReceiveFolder() == string.Empty))
					{
						Products[productIndex].SetReceiveFolder(Products[productIndex].GetLegacyFolder());
					}
				}
				Products[productIndex].SetLegacyFolder(string.Empty);
				if ((Products[productIndex].GetSendFolder() == string.Empty))
				{
					Products[productIndex].SetSendFolder(Path.GetDirectoryName(Application.ExecutablePath));
				}
				if ((Products[productIndex].GetReceiveFolder() == string.Empty))
				{
					Products[productIndex].SetReceiveFolder(Path.GetDirectoryName(Application.ExecutablePath));
				}
			}
		}
		reader.Dispose();
	}

	public static void LoadLayoutSettings()
	{
		// Reads three integer settings from a file under the per-user application data folder.
		// Each line's first 11 characters are compared to a key, and the rest is parsed. Any read
		// or parse failure is swallowed, leaving the defaults or the values read so far.
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + StringTable.qs(-1832548287);
		try
		{
			string[] lines = File.ReadAllLines(path);
			foreach (string line in lines)
			{
				if ((line.Substring(0, 11) == StringTable.qs(-1832548254) && line.Length > 11))
				{
					ThemeIndex = ParseIntDigits(line.Substring(11));
				}
				else if ((line.Substring(0, 11) == StringTable.qs(-1832548240) && line.Length > 11))
				{
					EditorFontSize = ParseIntDigits(line.Substring(11));
				}
				else if ((line.Substring(0, 11) == StringTable.qs(-1832548194) && line.Length > 11))
				{
					ThemeDensity = ParseIntDigits(line.Substring(11));
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Writes the three settings as key-plus-value lines. If the first write fails, a folder under
	/// application data is created and the write is tried once more, and a second failure is
	/// ignored.
	/// </summary>
	public static void SaveLayoutSettings()
	{
		string content = string.Empty;
		content = content + (StringTable.qs(-1832548254) + ThemeIndex + StringTable.qs(-1832536128));
		content = content + (StringTable.qs(-1832548240) + EditorFontSize + StringTable.qs(-1832536128));
		content = content + (StringTable.qs(-1832548194) + ThemeDensity + StringTable.qs(-1832536128));
		string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + StringTable.qs(-1832548287);
		try
		{
			System.IO.File.WriteAllText(path, content);
		}
		catch
		{
			try
			{
				System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + StringTable.qs(-1832548180));
				System.IO.File.WriteAllText(path, content);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Writes every profile as a block: the marker plus its index, one line per field using the
	/// keys LoadProducts reads, and an empty line after each block. It then overwrites the data
	/// file. An exception from SaveFile is not caught here.
	/// </summary>
	public static void ExportProducts()
	{
		int index;
		RichTextBox writer = new RichTextBox();
		for (index = 0; (index < Products.Count); index++)
		{
			writer.SelectionStart = writer.Text.Length + 1;
			// LoadProducts compares only the first three characters of this line, and the index
			// written here is not parsed back.
			writer.SelectedText = StringTable.qs(-1832546917) + index + StringTable.qs(-1832548163);
			writer.SelectedText = StringTable.qs(-1832546909) + Products[index].Title + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546896) + Products[index].Progress + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546927) + Products[index].GetFileName() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546850) + Products[index].GetPortNumber() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546864) + Products[index].GetMachineName() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546830) + Products[index].GetReceiveFolder() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546813) + Products[index].GetSendFolder() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546757) + Products[index].Version + StringTable.qs(-1832536128);
			// Booleans are written as one of two fixed lines rather than as a key plus a value.
			if (Products[index].AutoConnect)
			{
				writer.SelectedText = StringTable.qs(-1832548173);
			}
			else
			{
				writer.SelectedText = StringTable.qs(-1832548160);
			}
			writer.SelectedText = StringTable.qs(-1832546739) + Products[index].GetDataBitsText() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546723) + Products[index].Timeout + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546706) + Products[index].GetStopBitsText() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546720) + Products[index].GetDelay() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546704) + Products[index].GetHandshakeText() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546688) + Products[index].GetBaudRate() + StringTable.qs(-1832536128);
			if (Products[index].IsVerbose)
			{
				writer.SelectedText = StringTable.qs(-1832548114);
			}
			else
			{
				writer.SelectedText = StringTable.qs(-1832548100);
			}
			writer.SelectedText = StringTable.qs(-1832546652) + Products[index].GetDataBits() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546635) + Products[index].GetParityName() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546619) + Products[index].GetStopBits() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546602) + Products[index].GetLineEndings() + StringTable.qs(-1832536128);
			// A timeout above 127 is written as a fixed line instead of the number.
			if (Products[index].GetReadTimeout() > 127)
			{
				writer.SelectedText = StringTable.qs(-1832548085);
			}
			else
			{
				writer.SelectedText = StringTable.qs(-1832546583) + Products[index].GetReadTimeout() + StringTable.qs(-1832536128);
			}
			if (Products[index].GetWriteTimeout() > 127)
			{
				writer.SelectedText = StringTable.qs(-1832548068);
			}
			else
			{
				writer.SelectedText = StringTable.qs(-1832546564) + Products[index].GetWriteTimeout() + StringTable.qs(-1832536128);
			}
			writer.SelectedText = StringTable.qs(-1832546545) + Products[index].GetStartSequence() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546559) + Products[index].GetEndSequence() + StringTable.qs(-1832536128);
			if (Products[index].GetEchoEnabled())
			{
				writer.SelectedText = StringTable.qs(-1832548051);
			}
			else
			{
				writer.SelectedText = StringTable.qs(-1832548018);
			}
			writer.SelectedText = StringTable.qs(-1832546507) + Products[index].GetReceiveLineEnding() + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546494) + Products[index].Timeout + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546479) + Products[index].RequestMarker + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546462) + Products[index].Theme + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546446) + Products[index].IdleSeconds + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546401) + Products[index].Format + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546388) + Products[index].Notes + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546377) + Products[index].Prefix + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546322) + Products[index].Region + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546365) + Products[index].Endpoint + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832546313) + Products[index].Suffix + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832548347) + Products[index].Owner + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832548332) + Products[index].Label + StringTable.qs(-1832536128);
			writer.SelectedText = StringTable.qs(-1832548317) + Products[index].Mode + StringTable.qs(-1832536128);
			// Empty line separating profile blocks.
			writer.SelectedText = StringTable.qs(-1832536128);
		}
		writer.SaveFile(DataFilePath, RichTextBoxStreamType.PlainText);
		writer.Clear();
		writer.Dispose();
	}

	/// <summary>
	/// Copies the file found by FindLicenseFile over DataFilePath once the user answers Yes. It
	/// returns false when no path is found, the file is missing, the user declines or the copy
	/// throws.
	/// </summary>
	public static bool ImportLicenseFile()
	{
		string source = FindLicenseFile().Trim();
		if ((source == string.Empty))
		{
			return false;
		}
		try
		{
			if (!File.Exists(source))
			{
				return false;
			}
			if ((MessageBox.Show(StringTable.qs(-1832548016), string.Empty, MessageBoxButtons.YesNo) != DialogResult.Yes))
			{
				return false;
			}
			File.Copy(source, DataFilePath, true);
			return true;
		}
		catch
		{
		}
		return false;
	}

	/// <summary>
	/// Returns the first candidate file path built from registry-listed install folders, or an
	/// empty string. With UseLegacyStore set, three extra searches are tried first. Only the first
	/// of them checks that a file exists; the others return a path unchecked, and ImportLicenseFile
	/// checks it afterward.
	/// </summary>
	public static string FindLicenseFile()
	{
		string folder = string.Empty;
		if (UseLegacyStore)
		{
			folder = FindInstallPath(StringTable.qs(-1832547863), StringTable.qs(-1832547793), StringTable.qs(-1832542003));
			if ((folder != string.Empty))
			{
				if (File.Exists(folder + StringTable.qs(-1832547807)))
				{
					return (folder + StringTable.qs(-1832547807));
				}
				if (File.Exists(folder + StringTable.qs(-1832547791)))
				{
					return (folder + StringTable.qs(-1832547791));
				}
			}
			folder = FindInstallPath(StringTable.qs(-1832547863), StringTable.qs(-1832547750), StringTable.qs(-1832542027));
			if ((folder != string.Empty))
			{
				return (folder + StringTable.qs(-1832547732));
			}
			folder = FindInstallPath(StringTable.qs(-1832547716), StringTable.qs(-1832547750), StringTable.qs(-1832542027));
			if ((folder != string.Empty))
			{
				return (folder + StringTable.qs(-1832547732));
			}
		}
		folder = FindInstallPath(StringTable.qs(-1832547863), StringTable.qs(-1832547793), StringTable.qs(-1832542027));
		if ((folder != string.Empty))
		{
			return (folder + StringTable.qs(-1832547807));
		}
		folder = FindInstallPath(StringTable.qs(-1832547716), StringTable.qs(-1832547793), StringTable.qs(-1832542027));
		if ((folder != string.Empty))
		{
			return (folder + StringTable.qs(-1832547807));
		}
		return string.Empty;
	}

	/// <summary>
	/// Looks under a local-machine registry key for the first subkey whose upper-cased name
	/// contains nameFilter and whose version value starts with versionPrefix, and returns that
	/// subkey's path value. nameFilter must be upper case to match. An error reading a subkey skips
	/// it, and an error listing subkeys ends the search with the result found so far.
	/// </summary>
	private static string FindInstallPath(string registryPath, string nameFilter, string versionPrefix)
	{
		string result = string.Empty;
		string version = string.Empty;
		Microsoft.Win32.RegistryKey parentKey = Registry.LocalMachine.OpenSubKey(registryPath);
		if ((parentKey != null))
		{
			try
			{
				foreach (string subKeyName in parentKey.GetSubKeyNames())
				{
					if (subKeyName.ToUpper().IndexOf(nameFilter) > -1)
					{
						Microsoft.Win32.RegistryKey subKey = parentKey.OpenSubKey(subKeyName);
						try
						{
							version = Convert.ToString(subKey.GetValue(StringTable.qs(-1832547658))).Trim();
							// Only the first character is compared, so a prefix "5" matches both
							// "5.1" and "50".
							if ((version.Length > 0 && version.Substring(0, 1) == versionPrefix))
							{
								result = Convert.ToString(subKey.GetValue(StringTable.qs(-1832547647)));
								break;
							}
						}
						catch
						{
						}
						finally
						{
							if (subKey != null)
							{
								subKey.Dispose();
							}
						}
					}
				}
			}
			catch
			{
			}
			parentKey.Close();
		}
		return result;
	}

	/// <summary>
	/// Hands target to the shell with a fixed verb and show command 1 (SW_SHOWNORMAL), ignoring the
	/// return value; the wait cursor covers only the call itself.
	/// </summary>
	public static void OpenTarget(string target)
	{
		System.Windows.Forms.Application.UseWaitCursor = true;
		ShellExecute(0, StringTable.qs(-1832547605), target, string.Empty, string.Empty, 1);
		System.Windows.Forms.Application.UseWaitCursor = false;
	}

	/// <summary>
	/// Each call creates and shows a new non-modal about window as an MDI child of ParentForm, so
	/// ParentForm must already be set, as Start does.
	/// </summary>
	public static void ShowAboutForm(string message, string caption)
	{
		frmAbout about = new frmAbout();
		about.MsgText = message;
		about.Caption = caption;
		about.MdiParent = ParentForm;
		about.Show();
	}

	/// <summary>
	/// Formats the low eight bits of the character with a fixed format string and looks up its
	/// first two characters in a fixed set. It returns true when both characters are in the set or
	/// both are outside it, and false when only one is.
	/// </summary>
	public static bool IsSpecialChar(char value)
	{
		bool result = false;
		byte code = (byte)value;
		string hex = code.ToString(StringTable.qs(-1832547616));
		string specials = StringTable.qs(-1832547593);
		bool firstFound = false;
		bool secondFound = false;
		if ((specials.IndexOf(hex.Substring(0, 1)) > -1))
		{
			firstFound = true;
		}
		if ((specials.IndexOf(hex.Substring(1, 1)) > -1))
		{
			secondFound = true;
		}
		if ((firstFound == secondFound))
		{
			return true;
		}
		else
		{
			return result;
		}
	}

	/// <summary>
	/// Queries WMI with a fixed query and returns a text property of the first matching drive whose
	/// name contains a fixed tag followed by number, or an empty string. The digits parsed three
	/// characters past the match must equal number, so with number 1 a name where the tag is
	/// followed by 12 parses 12 and is skipped.
	/// </summary>
	public static string FindDriveSerial(int number)
	{
		using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(StringTable.qs(-1832547576)))
		using (System.Management.ManagementObjectCollection drives = searcher.Get())
		{
			string name = string.Empty;
			int position = 0;
			foreach (System.Management.ManagementObject drive in drives)
			{
				if ((Convert.ToString(drive[StringTable.qs(-1832547548)]).ToUpper() == StringTable.qs(-1832547532)))
				{
					name = Convert.ToString(drive[StringTable.qs(-1832547481)]);
					position = name.ToUpper().IndexOf(StringTable.qs(-1832547460) + number);
					if ((position > -1))
					{
						if ((ParseIntDigits(name.Substring(position + 3)) == number))
						{
							return name;
						}
					}
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// With true, starts a worker that owns the splash, unless one is already busy. With false,
	/// asks the current worker to stop, unhooks its handler and disposes it; the field is not
	/// cleared.
	/// </summary>
	public static void ToggleSplash(bool show)
	{
		if (show)
		{
			if (!(splashWorker != null && splashWorker.IsBusy))
			{
				splashWorker = new BackgroundWorker();
				splashWorker.WorkerSupportsCancellation = true;
				splashWorker.DoWork += SplashWorker_DoWork;
				splashWorker.RunWorkerAsync();
			}
		}
		else
		{
			if (splashWorker != null)
			{
				splashWorker.CancelAsync();
				splashWorker.DoWork -= SplashWorker_DoWork;
				splashWorker.Dispose();
			}
		}
	}

	/// <summary>
	/// Runs on the worker's thread: it creates and shows the splash there, pumps that thread's
	/// messages every 2 ms so the form paints, and closes it once cancellation is requested.
	/// </summary>
	private static void SplashWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		SplashForm splash = new SplashForm();
		splash.Show();
		splash.TopMost = true;
		while ((splashWorker.CancellationPending == false))
		{
			System.Threading.Thread.Sleep(2);
			System.Windows.Forms.Application.DoEvents();
		}
		splash.Close();
	}

	/// <summary>
	/// Fills keyCodes with a fixed byte-to-byte mapping, then builds shiftCodes as its inverse.
	/// Every shiftCodes entry from 1 to 128 starts at 0x10, and for each nonzero keyCodes[i] the
	/// entry at that value is set to i. Example: keyCodes[1] is 49, so shiftCodes[49] becomes 1 and
	/// DecodeByte(EncodeByte(1)) returns 1. If two entries shared a value, the later index would
	/// win.
	/// </summary>
	public static void BuildCodeTables()
	{
		// Prepare key codes
		keyCodes[32] = 48;
		keyCodes[1] = 49;
		keyCodes[2] = 50;
		keyCodes[19] = 51;
		keyCodes[4] = 52;
		keyCodes[21] = 53;
		keyCodes[22] = 54;
		keyCodes[7] = 55;
		keyCodes[8] = 56;
		keyCodes[25] = 57;
		keyCodes[97] = 65;
		keyCodes[98] = 66;
		keyCodes[115] = 67;
		keyCodes[100] = 68;
		keyCodes[117] = 69;
		keyCodes[118] = 70;
		keyCodes[103] = 71;
		keyCodes[104] = 72;
		keyCodes[121] = 73;
		keyCodes[81] = 74;
		keyCodes[82] = 75;
		keyCodes[67] = 76;
		keyCodes[84] = 77;
		keyCodes[69] = 78;
		keyCodes[70] = 79;
		keyCodes[87] = 80;
		keyCodes[88] = 81;
		keyCodes[73] = 82;
		keyCodes[50] = 83;
		keyCodes[35] = 84;
		keyCodes[52] = 85;
		keyCodes[37] = 86;
		keyCodes[38] = 87;
		keyCodes[55] = 88;
		keyCodes[56] = 89;
		keyCodes[41] = 90;
		keyCodes[0] = 0x0;
		keyCodes[128] = 0xD;
		keyCodes[16] = 0x20;
		keyCodes[26] = 0x28;
		keyCodes[74] = 0x29;
		keyCodes[112] = 0x2B;
		keyCodes[64] = 0x2D;
		keyCodes[49] = 0x2F;
		keyCodes[107] = 0x2E;
		keyCodes[14] = 0x26;
		keyCodes[59] = 0x2C;
		keyCodes[122] = 0x3E;
		keyCodes[124] = 0x3C;
		keyCodes[13] = 0x7E;
		keyCodes[11] = 0x25;
		// Prepare shift codes
		byte index = 0;
		// index is a byte, and its highest value here is 128, the last index of the 129-entry
		// array.
		for (index = 1; (index < shiftCodes.Length); index++)
		{
			shiftCodes[index] = 0x10;
		}
		index = 0;
		// index counts positions in keyCodes, so each code's entry in shiftCodes records where
		// that code came from.
		foreach (byte code in keyCodes)
		{
			if ((code > 0))
			{
				shiftCodes[code] = index;
			}
			index += 1;
		}
	}

	/// <summary>
	/// Values above 128 return 0; 0 returns 0, and any other value not produced by EncodeByte
	/// returns 0x10.
	/// </summary>
	public static byte DecodeByte(byte value)
	{
		if ((value > shiftCodes.Length - 1))
		{
			return 0x0;
		}
		return shiftCodes[value];
	}

	/// <summary>
	/// value must be at most 128, the last index of keyCodes; an index not set by BuildCodeTables
	/// returns 0.
	/// </summary>
	public static byte EncodeByte(byte value)
	{
		return keyCodes[value];
	}

}
