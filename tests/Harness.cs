using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PostHaste;

/// <summary>
/// Runs every test on one UI thread, starts each from empty settings and answers message boxes.
/// </summary>
public abstract class Harness : IDisposable
{
	static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
	static readonly Queue<DialogResult> answers = new Queue<DialogResult>();
	static readonly Queue<string[]> choices = new Queue<string[]>();
	static int dialogTicks;
	protected static readonly List<string> Boxes = new List<string>();
	protected static readonly string Home = Environment.GetEnvironmentVariable("HOME");
	protected static readonly string TemplateFolder = Path.Combine(Home, "RalleNia/Post Haste/Templates");
	// In Windows form, as the program keeps it: MONO_IOMAP maps the backslashes.
	protected static readonly string Projects = Path.Combine(Home, "work/projects").Replace('/', '\\');

	static Harness()
	{
		Thread ui = new Thread(() => {
			System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer();
			answerer.Interval = 50;
			answerer.Tick += (s, e) => AnswerBoxes();
			answerer.Start();
			foreach (Action action in work.GetConsumingEnumerable()) { action(); }
		});
		ui.SetApartmentState(ApartmentState.STA);
		ui.IsBackground = true;
		ui.Start();
	}

	protected Harness()
	{
		OnUI(() => {
			Registry.CurrentUser.CreateSubKey(@"Software\RalleNia").DeleteSubKeyTree("Post Haste", false);
			foreach (string dir in new[] { Path.Combine(Home, "RalleNia"), Path.Combine(Home, "Desktop"), Path.Combine(Home, "work") }) {
				if (Directory.Exists(dir)) { Directory.Delete(dir, true); }
			}
			Directory.CreateDirectory(Path.Combine(Home, "work"));
			Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste").SetValue("firstRun", 0);
			// The update check at every start finds a closed port here instead of the network.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
			Boxes.Clear();
			answers.Clear();
			choices.Clear();
		});
	}

	public void Dispose()
	{
		OnUI(() => {
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) { form.Close(); }
			Application.DoEvents();
		});
	}

	/// <summary>Runs the action on the UI thread and rethrows what it throws.</summary>
	protected static void OnUI(Action action)
	{
		Exception error = null;
		using (ManualResetEventSlim done = new ManualResetEventSlim()) {
			work.Add(() => {
				try { action(); } catch (Exception ex) { error = ex; }
				done.Set();
			});
			done.Wait();
		}
		if (error != null) { throw new Exception(error.Message, error); }
	}

	/// <summary>The answers, in order, to the next message boxes; a box beyond them gets OK or No.</summary>
	protected static void Answer(params DialogResult[] results)
	{
		foreach (DialogResult result in results) { answers.Enqueue(result); }
	}

	/// <summary>What the next file or folder dialog chooses before OK is clicked.</summary>
	protected static void Choose(params string[] paths)
	{
		choices.Enqueue(paths);
	}

	static void AnswerBoxes()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) {
			FieldInfo dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
			// A file dialog is answered once it has settled: closing it while its file view still
			// loads deadlocks Mono.
			if (dialog != null && form.Visible && choices.Count > 0 && ++dialogTicks > 20) {
				dialogTicks = 0;
				object owner = dialog.GetValue(form);
				string[] paths = choices.Dequeue();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				if (owner is FolderBrowserDialog) {
					typeof(FolderBrowserDialog).GetField("selectedPath", flags).SetValue(owner, paths[0]);
					((Button)typeof(FolderBrowserDialog).GetField("okButton", flags).GetValue(owner)).PerformClick();
				} else {
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = "\"" + string.Join("\" \"", paths) + "\"";
					((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
				}
				continue;
			}
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (text == null || !form.Visible) { continue; }
			Boxes.Add(text.GetValue(form).ToString());
			Button[] buttons = form.Controls.OfType<Button>().ToArray();
			DialogResult wanted = answers.Count > 0 ? answers.Dequeue() : DialogResult.No;
			(buttons.FirstOrDefault(b => b.Text.Replace("&", "") == wanted.ToString()) ?? buttons.First()).PerformClick();
		}
	}

	/// <summary>Pumps messages until the condition holds, for at most 20 seconds.</summary>
	protected static void PumpUntil(Func<bool> condition)
	{
		DateTime end = DateTime.Now.AddSeconds(20);
		while (!condition()) {
			if (DateTime.Now > end) { throw new TimeoutException("condition not met"); }
			Application.DoEvents();
			Thread.Sleep(10);
		}
	}

	/// <summary>Creates and shows the main window as Module1's start does.</summary>
	protected static frmMain StartMain()
	{
		frmMain main = new frmMain();
		main.Show();
		Application.DoEvents();
		return main;
	}

	/// <summary>Clicks Create Project and pumps until the worker has listed the new project.</summary>
	protected static void CreateProject(frmMain main)
	{
		Click(main, "btnCreate");
		PumpUntil(() => Get<ToolStripMenuItem>(main, "recentProjectsToolStripMenuItem").Enabled);
	}

	protected static T Get<T>(object owner, string field)
	{
		return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	protected static object Call(object owner, string method, params object[] args)
	{
		return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
	}

	/// <summary>Raises a control's event through its protected On... method.</summary>
	protected static void Raise(Control control, string method, EventArgs args)
	{
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
		Application.DoEvents();
	}

	protected static frmMain StartOnTemplates()
	{
		frmMain main = StartMain();
		Get<TabControl>(main, "tabControl").SelectedIndex = 1;
		Application.DoEvents();
		return main;
	}

	protected static void Click(object owner, string field)
	{
		object item = owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		// A button takes the focus when clicked, which ends any edit in progress.
		if (item is Button) { ((Button)item).Focus(); Application.DoEvents(); ((Button)item).PerformClick(); } else { ((ToolStripItem)item).PerformClick(); }
		Application.DoEvents();
	}

	protected static string[] GridColumn(DataGridView grid, int column)
	{
		return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
	}

	internal static void SetParameter(int index, Action<DRParameter> change)
	{
		DRParameter[] parameters = Module1.populateParameters(false);
		change(parameters[index]);
		Module1.renumberParameters(parameters);
	}

	protected static void SetSetting(string name, object value)
	{
		RegistryKey settings = Registry.CurrentUser.CreateSubKey(@"Software\RalleNia\Post Haste");
		settings.SetValue(name, value);
		settings.Close();
	}
}
