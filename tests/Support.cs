using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Waiting with the message loop running, private members, and the boxes a path shows.
/// </summary>
static class UI
{
	public static bool Pump(Func<bool> done, int milliseconds = 20000)
	{
		DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return done();
	}

	public static Process Finish(this Process process)
	{
		Assert.True(Pump(() => process.HasExited, 60000));
		return process;
	}

	public static T Get<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	public static object Call(object owner, string name, params object[] args)
	{
		MethodInfo method = owner.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
			.First(m => m.Name == name && m.GetParameters().Length == args.Length);
		return method.Invoke(owner, args);
	}

	public static void Click(object owner, string handler)
	{
		Call(owner, handler, owner, EventArgs.Empty);
	}

	/// <summary>
	/// Runs the action while a timer answers every modal box; gives the boxes' captions.
	/// </summary>
	public static List<string> AnswerBoxes(Action action, Action<Form> answer = null)
	{
		List<string> boxes = new List<string>();
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		timer.Interval = 200;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
			{
				boxes.Add(form.Text);
				if (answer != null)
				{
					answer(form);
				}
				else
				{
					form.Close();
				}
			}
		};
		timer.Start();
		try
		{
			action();
		}
		finally
		{
			timer.Dispose();
		}
		return boxes;
	}

	/// <summary>
	/// A main window, unlocked as a registered start leaves it, with the machine's window open.
	/// </summary>
	public static HostForm Open(SerialSettingsPanel panel, bool scan, out MainForm main)
	{
		AppSettings.IsLocked = false;
		AppSettings.CountdownSeconds = 100;
		AppSettings.Products = new List<SerialSettingsPanel> { panel };
		main = new MainForm();
		AppSettings.ParentForm = main;
		main.Show();
		HostForm host = main.OpenMachine(panel, scan);
		Pump(() => false, 300);
		return host;
	}
}

/// <summary>
/// The serial line: a socat pseudo-terminal pair in a folder of its own, COM1 for the program
/// (the folder becomes the current one) and machine for stubs/machine.py.
/// </summary>
sealed class Line : IDisposable
{
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "dnc-" + Guid.NewGuid().ToString("N"));
	private readonly Process socat;
	private readonly string oldDir = Environment.CurrentDirectory;

	public Line()
	{
		Directory.CreateDirectory(Dir);
		socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=COM1 pty,raw,echo=0,link=machine") { WorkingDirectory = Dir, UseShellExecute = false });
		UI.Pump(() => File.Exists(Path.Combine(Dir, "COM1")) && File.Exists(Path.Combine(Dir, "machine")), 5000);
		Environment.CurrentDirectory = Dir;
	}

	public string Write(string name, string text)
	{
		string path = Path.Combine(Dir, name);
		File.WriteAllText(path, text);
		return path;
	}

	public Process Machine(string mode, string argument, string baud = "")
	{
		string script = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(script, "stubs", "machine.py")))
		{
			script = Path.GetDirectoryName(script.TrimEnd('/'));
		}
		ProcessStartInfo start = new ProcessStartInfo("python3", string.Join(" ", Path.Combine(script, "stubs", "machine.py"), Path.Combine(Dir, "machine"), mode, "\"" + argument + "\"", baud));
		start.UseShellExecute = false;
		start.RedirectStandardOutput = true;
		return Process.Start(start);
	}

	/// <summary>
	/// The machine's end opened directly, for tests that play the machine byte by byte.
	/// </summary>
	public SerialPort MachinePort()
	{
		SerialPort port = new SerialPort(Path.Combine(Dir, "machine"), 9600, Parity.None, 8, StopBits.One);
		port.ReadTimeout = 3000;
		port.Open();
		return port;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = oldDir;
		try
		{
			socat.Kill();
		}
		catch
		{
		}
		Directory.Delete(Dir, true);
	}
}
