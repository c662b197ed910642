/*
 * Exercises the sprite window end to end. Each test writes PNG sheets to a private temp folder,
 * drops them on a subclass of mainForm, and feeds it mouse, key, paint and timer events. It then
 * checks the static sprite pool, the frame rectangles and the painted pixels. The subclass calls
 * the protected handlers directly instead of sending window messages. tick reaches the form's
 * private timer by reflection, so frames advance without waiting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SheetPlayer.Tests {
	/// <summary>
	/// Drives the real forms through the handlers that a user's input raises; the pool and the
	/// tick counter are static, so each test starts them anew.
	/// </summary>
	public class jobTests : IDisposable {
		/// <summary>
		/// Exists only to reach mainForm's protected On* handlers; every helper takes client
		/// coordinates.
		/// </summary>
		class userForm : mainForm {
			public void drop(Point client, params string[] files) {
				Point s = PointToScreen(client);
				// The event carries screen coordinates, and its effect starts at None, so
				// OnDragDrop runs only if OnDragEnter accepted the data with Copy.
				DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, s.X, s.Y, DragDropEffects.Copy, DragDropEffects.None);
				OnDragEnter(e);
				if (e.Effect == DragDropEffects.Copy) OnDragDrop(e);
			}
			public void down(MouseButtons b, Point client) {
				// Moves the system cursor to the same point, so Cursor.Position agrees with the
				// event's X and Y.
				Cursor.Position = PointToScreen(client);
				OnMouseDown(new MouseEventArgs(b, 1, client.X, client.Y, 0));
			}
			public void up(MouseButtons b, Point client) {
				Cursor.Position = PointToScreen(client);
				OnMouseUp(new MouseEventArgs(b, 1, client.X, client.Y, 0));
			}
			public void ctrl(bool held) {
				// The press sends the key with the Control modifier set; the release sends it with
				// no modifier.
				if (held) OnKeyDown(new KeyEventArgs(Keys.ControlKey | Keys.Control));
				else OnKeyUp(new KeyEventArgs(Keys.ControlKey));
			}
			public Bitmap paint() {
				// Renders one paint pass into a bitmap the size of the client area; the caller
				// owns and disposes it.
				Bitmap b = new Bitmap(ClientSize.Width, ClientSize.Height);
				using (Graphics g = Graphics.FromImage(b))
					OnPaint(new PaintEventArgs(g, ClientRectangle));
				return b;
			}
			public void tick() {
				// Reads the private drawCycle field and runs the Windows Forms Timer's protected
				// OnTick, so one call counts as one elapsed interval.
				object timer = typeof(mainForm).GetField("drawCycle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
				typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timer, new object[] { EventArgs.Empty });
			}
		}

		/// <summary>
		/// A random folder under the temp path keeps each test's sheets apart; Dispose deletes it
		/// with its contents.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly userForm form = new userForm();

		public jobTests() {
			Directory.CreateDirectory(folder);
			// The pool and counter outlive a test instance, so clearing them keeps sprites or a
			// counter value from leaking into the next test.
			mainForm.aoPool.Clear();
			mainForm.globalFrameCounter = 0;
			form.Show();
		}

		public void Dispose() {
			// Copies OpenForms into a list first, because closing a form removes it from that
			// collection mid-loop; this also closes any aoMenu a test left open.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
			form.Dispose();
			Directory.Delete(folder, true);
		}

		/// <summary>Writes a sheet of 48 px cells, one colour a cell, row by row.</summary>
		private string sheet(string name, int columns, int rows, params Color[] cells) {
			string path = Path.Combine(folder, name);
			using (Bitmap b = new Bitmap(columns * 48, rows * 48)) {
				// Cell i sits at column i % columns, row i / columns and takes colour i %
				// cells.Length, so colours repeat when fewer are given. For example, with 4
				// columns, cell 5 lands at (48, 48).
				using (Graphics g = Graphics.FromImage(b))
					for (int i = 0; i < columns * rows; i++)
						g.FillRectangle(new SolidBrush(cells[i % cells.Length]), i % columns * 48, i / columns * 48, 48, 48);
				// Overwrites any file of the same name, which lets a test rewrite a sheet in
				// place.
				b.Save(path, ImageFormat.Png);
			}
			return path;
		}

		private static List<Rectangle> frames(animationObject a, int count) {
			List<Rectangle> r = new List<Rectangle>();
			// Sets the static counter to each value from 0 to count-1 and reads currentFrame at
			// each, leaving the counter at count.
			for (mainForm.globalFrameCounter = 0; mainForm.globalFrameCounter < count; mainForm.globalFrameCounter++)
				r.Add(a.currentFrame);
			return r;
		}

		/// <summary>The colour that a repaint of the window shows at this client point.</summary>
		private int at(Point client) {
			// Repaints the whole window and returns that pixel as ARGB, comparable with
			// Color.ToArgb.
			using (Bitmap b = form.paint())
				return b.GetPixel(client.X, client.Y).ToArgb();
		}

		private aoMenu openMenu() {
			// Single throws unless exactly one menu is open.
			return Application.OpenForms.OfType<aoMenu>().Single();
		}

		private static T find<T>(Form f, string name) where T : Control {
			// Searches nested controls by Name; Single requires exactly one match.
			return (T)f.Controls.Find(name, true).Single();
		}

		[Fact]
		public void dropMakesOneSpritePerFileCentredOnTheCursor() {
			string red = sheet("red.png", 2, 1, Color.Red), blue = sheet("blue.png", 2, 1, Color.Blue);
			// Both sprites are centred on the drop point: (100,80) minus half a 48 px cell gives
			// (76,56). The default "48f1" picks cell 1, at (48,0).
			form.drop(new Point(100, 80), red, blue);

			Assert.Equal(2, mainForm.aoPool.Count);
			Assert.All(mainForm.aoPool, a => Assert.Equal(new Point(76, 56), a.position));
			Assert.All(mainForm.aoPool, a => Assert.Equal("48f1", a.metaData));
			Assert.Equal(new Rectangle(48, 0, 48, 48), mainForm.aoPool[0].currentFrame);
		}

		[Fact]
		public void frameSpecSetsCellSizeAndIndicesRowByRow() {
			// The sheet is 192 by 96. "96x48f3" makes 96 by 48 cells, two per row, so index 3 is
			// at (96,48). "48f5" has four per row and gives (48,48). "0.6:7" yields 0, 6 and 7 (X
			// 0, 96, 144). "2:0" runs backwards.
			animationObject a = new animationObject(sheet("grid.png", 4, 2, Color.Red), Point.Empty);

			a.metaData = "96x48f3";
			Assert.True(a.updateMetaData());
			Assert.Equal(new[] { new Rectangle(96, 48, 96, 48) }, frames(a, 1));
			a.metaData = "48f5";
			Assert.True(a.updateMetaData());
			Assert.Equal(new[] { new Rectangle(48, 48, 48, 48) }, frames(a, 1));
			a.metaData = "48f0.6:7";
			Assert.True(a.updateMetaData());
			Assert.Equal(new[] { 0, 96, 144 }, frames(a, 3).Select(r => r.X));
			a.metaData = "48f2:0";
			Assert.True(a.updateMetaData());
			Assert.Equal(new[] { 96, 48, 0 }, frames(a, 3).Select(r => r.X));
			// A missing index, a non-numeric index and a missing f part are all rejected.
			foreach (string bad in new[] { "48f", "48fx", "48" }) {
				a.metaData = bad;
				Assert.False(a.updateMetaData());
			}
		}

		[Fact]
		public void eachTickShowsTheNextFrameAndWraps() {
			form.drop(new Point(100, 80), sheet("strip.png", 3, 1, Color.Red, Color.Lime, Color.Blue));
			animationObject a = mainForm.aoPool[0];
			// Indices 0 to 2 cycle the three cells. Sampling the sprite before each tick sees red,
			// lime, blue, then red again when counter 3 wraps to index 0.
			a.metaData = "48f0:2";
			a.updateMetaData();

			List<int> seen = new List<int>();
			for (int i = 0; i < 4; i++) {
				seen.Add(at(new Point(100, 80)));
				form.tick();
			}
			Assert.Equal(4, mainForm.globalFrameCounter);
			Assert.Equal(new[] { Color.Red, Color.Lime, Color.Blue, Color.Red }.Select(c => c.ToArgb()), seen);
		}

		[Fact]
		public void changedFileShowsOnTheNextTick() {
			string path = sheet("sprite.png", 2, 1, Color.Red);
			form.drop(new Point(100, 80), path);
			Assert.Equal(Color.Red.ToArgb(), at(new Point(100, 80)));

			sheet("sprite.png", 2, 1, Color.Blue);
			// Pushes the write time forward so the rewrite reads as newer even within the file
			// system's timestamp resolution.
			File.SetLastWriteTime(path, DateTime.Now.AddMinutes(1));
			form.tick();
			Assert.Equal(Color.Blue.ToArgb(), at(new Point(100, 80)));

			// A file that can't be read keeps the last bitmap.
			File.Delete(path);
			form.tick();
			Assert.Equal(Color.Blue.ToArgb(), at(new Point(100, 80)));
		}

		[Fact]
		public void leftDragMovesAndRightClickCancelsIt() {
			form.drop(new Point(100, 80), sheet("sprite.png", 2, 1, Color.Red));
			form.down(MouseButtons.Left, new Point(100, 80));
			// The sprite moves by the cursor's offset of (30,20): (76,56) becomes (106,76).
			form.up(MouseButtons.Left, new Point(130, 100));
			Assert.Equal(new Point(106, 76), mainForm.aoPool[0].position);

			form.down(MouseButtons.Left, new Point(130, 100));
			// Releasing the right button mid-drag cancels it: the later left release moves
			// nothing, and no menu opens.
			form.up(MouseButtons.Right, new Point(150, 150));
			form.up(MouseButtons.Left, new Point(150, 150));
			Assert.Equal(new Point(106, 76), mainForm.aoPool[0].position);
			Assert.Empty(Application.OpenForms.OfType<aoMenu>());
		}

		[Fact]
		public void clickPicksTheSpriteDrawnOnTop() {
			form.drop(new Point(100, 80), sheet("red.png", 2, 1, Color.Red));
			form.drop(new Point(120, 100), sheet("blue.png", 2, 1, Color.Blue));
			// (110,90) lies inside both sprites: red spans (76,56) to (124,104), blue spans
			// (96,76) to (144,124). The pixel painted there shows which one is on top.
			int shown = at(new Point(110, 90));

			form.down(MouseButtons.Left, new Point(110, 90));
			form.up(MouseButtons.Left, new Point(110, 190));
			// Only the picked sprite moved down 100 and so has Y above 100; its sheet colour must
			// match the painted one.
			animationObject moved = mainForm.aoPool.Single(a => a.position.Y > 100);
			Assert.Equal(shown, moved.spriteSheet.GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void ctrlDragCopiesUntilCtrlIsReleased() {
			form.drop(new Point(100, 80), sheet("sprite.png", 2, 1, Color.Red));
			form.ctrl(true);
			form.down(MouseButtons.Left, new Point(100, 80));
			form.up(MouseButtons.Left, new Point(200, 80));
			// The copy is appended to the pool at the released position, and the original stays
			// put.
			Assert.Equal(new[] { new Point(76, 56), new Point(176, 56) }, mainForm.aoPool.Select(a => a.position));

			form.ctrl(false);
			// With Ctrl released, the same drag hits only the original, since the copy starts at x
			// 176, and it moves the original.
			form.down(MouseButtons.Left, new Point(100, 80));
			form.up(MouseButtons.Left, new Point(100, 180));
			Assert.Equal(new[] { new Point(76, 156), new Point(176, 56) }, mainForm.aoPool.Select(a => a.position));
		}

		[Fact]
		public void copyKeepsItsOwnFrames() {
			form.drop(new Point(100, 80), sheet("sprite.png", 2, 1, Color.Red));
			form.ctrl(true);
			form.down(MouseButtons.Left, new Point(100, 80));
			form.up(MouseButtons.Left, new Point(200, 80));
			form.ctrl(false);
			// A right release over the copy opens its menu. The spec edit applies at once, and
			// only to the copy at pool index 1.
			form.up(MouseButtons.Right, new Point(200, 80));
			find<TextBox>(openMenu(), "tbMetaData").Text = "48f0";
			Assert.Equal(new Rectangle(48, 0, 48, 48), mainForm.aoPool[0].currentFrame);
			Assert.Equal(new Rectangle(0, 0, 48, 48), mainForm.aoPool[1].currentFrame);
		}

		[Fact]
		public void ctrlRightClickAndMenuButtonDelete() {
			string path = sheet("sprite.png", 2, 1, Color.Red);
			// Dropping the same path twice stacks two sprites at (76,56).
			form.drop(new Point(100, 80), path, path);
			form.ctrl(true);
			// A Ctrl right release deletes one sprite without opening a menu.
			form.up(MouseButtons.Right, new Point(100, 80));
			Assert.Single(mainForm.aoPool);

			form.ctrl(false);
			form.up(MouseButtons.Right, new Point(100, 80));
			// Delete removes the remaining sprite and closes the menu.
			find<Button>(openMenu(), "cmdDelete").PerformClick();
			Assert.Empty(mainForm.aoPool);
			Assert.Empty(Application.OpenForms.OfType<aoMenu>());
		}

		[Fact]
		public void menuEditsSpecAndSize() {
			form.drop(new Point(100, 80), sheet("sprite.png", 2, 1, Color.Red));
			animationObject a = mainForm.aoPool[0];
			form.up(MouseButtons.Right, new Point(100, 80));
			TextBox spec = find<TextBox>(openMenu(), "tbMetaData");
			TrackBar size = find<TrackBar>(openMenu(), "tbSize");
			Assert.Equal("48f1", spec.Text);
			Assert.Equal(1, size.Value);

			spec.Text = "48fx";
			// An invalid spec turns the box Tomato; a valid one restores White and applies the
			// frame.
			Assert.Equal(Color.Tomato, spec.BackColor);
			spec.Text = "48f0";
			Assert.Equal(Color.White, spec.BackColor);
			Assert.Equal(new Rectangle(0, 0, 48, 48), a.currentFrame);

			size.Value = 2;
			// Setting Value in code raises no Scroll event, so OnScroll is invoked as a user's
			// slider move would.
			typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(size, new object[] { EventArgs.Empty });
			Assert.Equal(2, a.size);
			// A point 90 px past the origin lies outside a 48 px cell, so hitting it proves the
			// larger size. The 10 px drag then gives (86,56).
			form.down(MouseButtons.Left, new Point(76 + 90, 56 + 90));
			form.up(MouseButtons.Left, new Point(76 + 100, 56 + 90));
			Assert.Equal(new Point(86, 56), a.position);
		}

		[Fact]
		public void bakedWindowIgnoresClicksUntilUnbaked() {
			form.drop(new Point(100, 80), sheet("sprite.png", 2, 1, Color.Red));
			Button bake = find<Button>(form, "cmdBakeForm");
			// Baking removes the border and keeps the window on top.
			bake.PerformClick();
			Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
			Assert.True(form.TopMost);

			// While baked, the left drag and the right click change nothing.
			form.down(MouseButtons.Left, new Point(100, 80));
			form.up(MouseButtons.Left, new Point(130, 80));
			form.up(MouseButtons.Right, new Point(100, 80));
			Assert.Equal(new Point(76, 56), mainForm.aoPool[0].position);
			Assert.Empty(Application.OpenForms.OfType<aoMenu>());

			// A second click undoes the bake.
			bake.PerformClick();
			Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
			Assert.False(form.TopMost);
		}
	}
}
