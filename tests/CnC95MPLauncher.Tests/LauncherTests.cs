/*
 * Runs the real launcher end to end. Each test points Program.path at a new temp folder that holds
 * copies of StandIn.exe under program names, runs the entry point on a background thread and waits
 * for the new LauncherForm. It then clicks tiles by calling their protected OnClick on the form's
 * own thread. What a tile started is read back from standin.log; whether Main returned is read
 * from the thread's Join. Tests run one at a time because Program.path and Application.OpenForms
 * are shared by all of them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrareTro.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CnC95MPLauncher.Tests
{
	public class LauncherTests
	{
		/// <summary>
		/// These are the names the tiles start; TileStartsItsProgram leaves one out of this list to
		/// make that file absent.
		/// </summary>
		static readonly string[] Programs = { "cncnet5.exe", "cnc95.exe", "CCConfig.exe", "XCC Editor.exe", "ccwmap.exe" };

		// Points Program.path at a new folder that holds the stand-in under the given names.
		static string Folder(params string[] names)
		{
			// A random name gives each test its own empty folder, so a log line from an earlier
			// test is never read as this one's.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			foreach (string name in names)
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandIn.exe"), Path.Combine(dir, name));
			// The separator is appended because the tiles join program names straight onto
			// Program.path.
			Program.path = dir + Path.DirectorySeparatorChar;
			return dir;
		}

		/// <summary>
		/// Calls found every 50 ms until it returns non-null, or throws TimeoutException after 30
		/// seconds; callers return null to mean "not yet".
		/// </summary>
		static T WaitFor<T>(Func<T> found) where T : class
		{
			for (Stopwatch clock = Stopwatch.StartNew(); clock.Elapsed.TotalSeconds < 30; Thread.Sleep(50))
			{
				T value = found();
				if (value != null) return value;
			}
			throw new TimeoutException();
		}

		// Runs Program.Main on a thread of its own, as the launcher starts, and waits for its window.
		static Thread Start(out LauncherForm form)
		{
			// The forms already open are recorded so that the wait picks only the window this run
			// creates.
			LauncherForm[] before = Application.OpenForms.OfType<LauncherForm>().ToArray();
			// Invoking the entry point runs the real Main and its Application.Run loop on this
			// thread; IsBackground keeps a loop that never ends from holding the test process
			// open.
			Thread main = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
			main.Start();
			// IsHandleCreated is required because the BeginInvoke and Invoke calls that follow
			// need a window handle.
			form = WaitFor(() => Application.OpenForms.OfType<LauncherForm>().FirstOrDefault(f => f.IsHandleCreated && !before.Contains(f)));
			return main;
		}

		static void Click(LauncherForm form, string tile)
		{
			TPictureBox box = form.Controls.OfType<TPictureBox>().Single(t => t.Name == tile);
			// BeginInvoke runs the click on the launcher's thread and returns at once, so a click
			// that opens a modal box does not block the test.
			form.BeginInvoke((Action)(() => Protected.Call(box, "OnClick", EventArgs.Empty)));
		}

		[Fact]
		public void StartShowsTheWindowAndTheExitTileEndsIt()
		{
			Folder();
			Thread main = Start(out LauncherForm form);
			Assert.Equal(new Size(709, 477), form.ClientSize);
			Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
			Rectangle screen = Screen.PrimaryScreen.Bounds;
			// Centring may round the other way from this integer division. For example, with a
			// 1920-pixel screen and a 709-pixel form, (1920 - 709) / 2 is 605, so a Left of 605 or
			// 606 passes.
			Assert.InRange(form.Left - (screen.Width - form.Width) / 2, 0, 1);
			Assert.InRange(form.Top - (screen.Height - form.Height) / 2, 0, 1);
			Assert.NotNull(form.Icon);
			Assert.False(form.MinimizeButton.Visible || form.WindowStateButton.Visible || form.ExitButton.Visible);
			Assert.Equal(new[] { "Play Online", "Skirmish", "Settings", "XCC Editor", "CCMap Editor", "Exit" },
				form.Controls.OfType<TPictureBox>().OrderBy(t => t.TabIndex).Select(t => t.LabelText));
			// The form belongs to the launcher thread, so it is drawn there through Invoke.
			Bitmap shot = (Bitmap)form.Invoke((Func<Bitmap>)(() =>
			{
				Bitmap b = new Bitmap(709, 477);
				form.DrawToBitmap(b, form.ClientRectangle);
				return b;
			}));
			// Pixel (4,4) is expected in the DarkGreen border colour, while (5,5) already matches
			// the background image.
			Assert.Equal(Color.DarkGreen.ToArgb(), shot.GetPixel(4, 4).ToArgb());
			Assert.Equal(((Bitmap)form.BackgroundImage).GetPixel(5, 5), shot.GetPixel(5, 5));

			Click(form, "Exit1Button");
			Assert.True(main.Join(30000));
		}

		[Fact]
		public void EveryResourceLoads()
		{
			// Every non-public static property of the resource class except ResourceManager is
			// read. Each value must have its property's type, and the count of 14 fails if a
			// resource is added or removed.
			PropertyInfo[] members = typeof(Properties.Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
				.Where(p => p.Name != "ResourceManager").ToArray();
			Assert.Equal(14, members.Length);
			foreach (PropertyInfo member in members)
				Assert.IsType(member.PropertyType, member.GetValue(null));
		}

		/// <summary>
		/// Each case gives a tile, the line its program writes to the log, whether the launcher
		/// then exits, and optionally a program left out. Without cnc95.exe, Skirmish is expected
		/// to start cncnet5.exe with -LAN.
		/// </summary>
		[Theory]
		[InlineData("PlayOnlineButton", "cncnet5.exe", true)]
		[InlineData("SkirmishButton", "cnc95.exe -LAN", true)]
		[InlineData("SkirmishButton", "cncnet5.exe -LAN", true, "cnc95.exe")]
		[InlineData("SettingsButton", "CCConfig.exe", false)]
		[InlineData("MapEditor1Button", "XCC Editor.exe", true)]
		[InlineData("MapEditor2Button", "ccwmap.exe", true)]
		public void TileStartsItsProgram(string tile, string line, bool exits, string absent = null)
		{
			string log = Path.Combine(Folder(Programs.Where(p => p != absent).ToArray()), "standin.log");
			Thread main = Start(out LauncherForm form);
			Click(form, tile);
			// The log counts as written once it ends with a newline, which StandIn.exe writes
			// last.
			WaitFor(() => File.Exists(log) && File.ReadAllText(log).EndsWith(Environment.NewLine) ? log : null);
			// A launcher that should exit gets 30 seconds. Otherwise it gets 1 second, and Join
			// returning false is the expected result.
			Assert.Equal(exits, main.Join(exits ? 30000 : 1000));
			Assert.Equal(line, File.ReadAllText(log).Trim());
			if (!exits)
			{
				Click(form, "Exit1Button");
				Assert.True(main.Join(30000));
			}
		}

		/// <summary>
		/// The file is either absent or present but not a program. Either way an error box naming
		/// it is expected, and the launcher ends once the box is closed.
		/// </summary>
		[Theory]
		[InlineData("MapEditor1Button", "XCC Editor.exe", false)]
		[InlineData("SkirmishButton", "cnc95.exe", true)]
		public void ProgramThatCannotStartShowsTheErrorBoxThenExits(string tile, string file, bool broken)
		{
			string dir = Folder();
			if (broken) File.WriteAllText(Path.Combine(dir, file), "not a program");
			Thread main = Start(out LauncherForm form);
			Click(form, tile);
			// Any open form other than the launcher is taken to be the error box.
			Form box = WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is LauncherForm)));
			// Mono keeps the box's message in this field. The box is closed before any assertion, so
			// that a failure leaves no modal box behind.
			string message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
			// The launcher must still be running while the box is open, so IsAlive is read before
			// the box is closed.
			bool waited = main.IsAlive;
			box.Invoke((Action)box.Close);
			Assert.True(main.Join(30000));
			Assert.True(waited);
			Assert.EndsWith(" " + file, message);
		}
	}
}
