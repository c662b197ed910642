/*
 * Dropped image files become sprites in the static pool, and an 80 ms timer reloads changed files,
 * advances the shared frame counter and repaints each sprite's current frame scaled by its size.
 * Left-drag moves a sprite, leaving a copy when Ctrl is held; right-click opens its menu or, with
 * Ctrl, deletes it. The button toggles a borderless topmost mode that ignores these mouse edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SheetPlayer {
	public partial class mainForm : Form {
		public static List<animationObject> aoPool = new List<animationObject>();
		public static int globalFrameCounter = 0;
		private bool isBaked = false;

		public mainForm() {
			InitializeComponent();
		}

		private void cmdBakeForm_Click(object sender, EventArgs e) {
			Point oldp;
			if (isBaked) {
				oldp = cmdBakeForm.PointToScreen(Point.Empty);
				this.FormBorderStyle = FormBorderStyle.Sizable;
			} else {
				oldp = cmdBakeForm.PointToScreen(Point.Empty);
				this.FormBorderStyle = FormBorderStyle.None;
			}
			Point newp = cmdBakeForm.PointToScreen(Point.Empty);
			// Changing the border shifts the client area on screen; moving the window back by the
			// button's screen offset keeps the sprites where they were.
			this.Location = new Point(this.Location.X - (newp.X - oldp.X), this.Location.Y - (newp.Y - oldp.Y));

			isBaked = !isBaked;
			this.TopMost = isBaked;
		}

		
		private void mainForm_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}
		private void mainForm_DragDrop(object sender, DragEventArgs e) {
			foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop, false)) {
				// Subtracting 24 centres the default 48x48 frame under the cursor.
				aoPool.Add(new animationObject(file, this.PointToClient(new Point(e.X - 24, e.Y - 24))));
			}
			
		}

		//Grabbed Object Index
		private int grabbedObject = -1;
		private bool ctrl = false;
		private bool dragging = false;
		private Point startMousePosition = Point.Empty;
		private void mainForm_MouseDown(object sender, MouseEventArgs e) {
			if (!isBaked) {
				switch (e.Button) {
					case MouseButtons.Left:
						grabbedObject = getUnderlyingObject();
						if (grabbedObject >= 0) {
							dragging = true;
							// Screen coordinates are stored; the move is applied only on release,
							// as the difference from this point.
							startMousePosition = MousePosition;
						}
						break;
				}
			}
		}
		private void mainForm_MouseMove(object sender, MouseEventArgs e) {
			if (grabbedObject >= 0)
				this.Invalidate();
		}
		private void mainForm_MouseUp(object sender, MouseEventArgs e) {

			if (!isBaked) {
				switch (e.Button) {
					case MouseButtons.Left:
						if (dragging) {
							if (ctrl) {
								// The clone goes to the end of the pool and takes the offset
								// below, so the original stays put.
								aoPool.Add((animationObject)aoPool[grabbedObject].Clone());
								grabbedObject = aoPool.Count - 1;
							}
							aoPool[grabbedObject].position.X += MousePosition.X - startMousePosition.X;
							aoPool[grabbedObject].position.Y += MousePosition.Y - startMousePosition.Y;

							dragging = false;
							grabbedObject = -1;
						}
						break;
					case MouseButtons.Right:
						int ugo = getUnderlyingObject();

						// A right release during a left drag cancels the drag without moving
						// anything.
						if (dragging) {	//delay context-menu open-call
							grabbedObject = -1;
							dragging = false;
						} else {
							if (ugo > -1) {
								//inline Sheet, ctrl = kill object
								if (ctrl) {
									aoPool.RemoveAt(ugo);
								}

								//contextmenu opening
								else {
									aoMenu aoOptions = new aoMenu(ugo);
									aoOptions.Show();
									// Shifting up by the menu's 76-pixel height puts its bottom
									// edge at the cursor.
									aoOptions.Location = new Point(MousePosition.X, MousePosition.Y - 76);
								}
							}
						}
						break;
				}
			}
		}

		private void mainForm_KeyDown(object sender, KeyEventArgs e) {
			if (e.Modifiers == Keys.Control)
				ctrl = true;
		}
		private void mainForm_KeyUp(object sender, KeyEventArgs e) {
			if (!(e.Modifiers == Keys.Control))
				ctrl = false;
		}

		private int getUnderlyingObject() {
			int ugo = -1;
			// Scanning from the end finds the sprite painted last, so on top; bounds use the
			// current frame times size, with edges excluded.
			for (int i = aoPool.Count - 1; i >= 0; i--) {
				animationObject a = aoPool[i];

				if (this.PointToClient(MousePosition).X > a.position.X && this.PointToClient(MousePosition).Y > a.position.Y) {
					if (this.PointToClient(MousePosition).X < a.position.X + a.currentFrame.Width * a.size && this.PointToClient(MousePosition).Y < a.position.Y + a.currentFrame.Height * a.size) {
						if (ugo == -1) ugo = i;
					}
				}
			}
			return ugo;
		}

		private void drawCycle_Tick(object sender, EventArgs e) {
			//pre-render update
			foreach (animationObject a in aoPool) {
				a.checkForModification();
			}

			this.Invalidate();
			// A sprite with n frames shows frame counter mod n, so every sprite advances one frame
			// per tick.
			globalFrameCounter++;
		}
		private void mainForm_Paint(object sender, PaintEventArgs e) {
			Graphics g = e.Graphics;

			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			for (int i = 0; i < aoPool.Count; i++) {
				animationObject a = aoPool[i];
				if (a.spriteSheet == null) continue;
				List<Point> pL = new List<Point>();
				// With Ctrl held, the grabbed sprite is also drawn at its old spot, previewing the
				// copy.
				if (i == grabbedObject) {
					if (ctrl) pL.Add(a.position);
					pL.Add(new Point(a.position.X + MousePosition.X - startMousePosition.X, a.position.Y + MousePosition.Y - startMousePosition.Y));
				} else {
					pL.Add(a.position);
				}

				foreach (Point d in pL) {
					// The clip keeps one frame-sized cell, and the whole sheet is drawn shifted by
					// the frame's scaled origin to fill it; e.g. frame at (48,0), size 2,
					// d=(10,10) draws the sheet at (-86,10) clipped to (9,9,96,96).
					g.SetClip(new Rectangle(a.size == 1 ? d : new Point((int)(d.X - a.size * 0.5), (int)(d.Y - a.size * 0.5)), new Size(a.currentFrame.Size.Width * a.size, a.currentFrame.Size.Height * a.size)), CombineMode.Replace);
					g.DrawImage(a.spriteSheet, d.X - a.currentFrame.X * a.size, d.Y - a.currentFrame.Y * a.size, a.spriteSheet.Size.Width * a.size, a.spriteSheet.Size.Height * a.size);
				}
			}
		}
	}
}
