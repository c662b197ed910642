using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;

namespace SheetPlayer {
	/// <summary>
	/// A sprite made from one image file; its frames are grid cells of that image, picked by index.
	/// </summary>
	public class animationObject : ICloneable {
		//source
		private string srcPath;
		private long lastModificationTime = 0;
		public Point position;
		public Bitmap spriteSheet;
		public string metaData = "48f1";
		public int size = 1;

		//calculated
		private List<Rectangle> animationFrames = new List<Rectangle>();
		/// <summary>
		/// All sprites share the tick counter; with no parsed frames, a 48x48 cell at the origin is
		/// shown.
		/// </summary>
		public Rectangle currentFrame {
			get {
				if (animationFrames.Count != 0)
					return animationFrames[mainForm.globalFrameCounter % animationFrames.Count];
				else 
					return new Rectangle(0, 0, 48, 48);
			}
		}


		public animationObject(string draggedImage, Point dropPosition) {
			srcPath = draggedImage;
			// The bitmap loads first because parsing divides its size by the cell size.
			checkForModification();
			updateMetaData();

			position = dropPosition;
		}

		
		public object Clone() {
			// The copy shares the bitmap with its source but gets its own frame list, so a new spec
			// on either leaves the other's frames as they are.
			animationObject copy = (animationObject)this.MemberwiseClone();
			copy.animationFrames = new List<Rectangle>(animationFrames);
			return copy;
		}
		
		public void checkForModification() {
			try {
				long fileWriteTime = File.GetLastWriteTime(srcPath).Ticks;
				if (lastModificationTime != fileWriteTime) {
					//load image, modify to ignore file lock
					Byte[] bytes = File.ReadAllBytes(srcPath);
					MemoryStream ms = new MemoryStream(bytes);
					Bitmap oldSheet = spriteSheet;
					spriteSheet = (Bitmap)Image.FromStream(ms);
					// Ctrl+drag copies share the bitmap, so it is freed once no sprite draws it.
					if (oldSheet != null && !mainForm.aoPool.Exists(o => o.spriteSheet == oldSheet)) oldSheet.Dispose();

					//update modification stamp
					lastModificationTime = fileWriteTime;
				}
			} catch {
				//Exceptions here mostly caused by file in use or empty
			}
		}
		
		/// <summary>
		/// Format "WxHfI.J:K": cell size in pixels (one number sets both sides), then indices;
		/// "a:b" is an inclusive range, run backwards when b &lt; a. On failure it returns false
		/// and keeps the frames added so far.
		/// </summary>
		public bool updateMetaData() {
			try {
				animationFrames.Clear();

				string[] metaSplit = metaData.Split('f');
				string[] gridSize = metaSplit[0].Split('x');

				int frameWidth = Convert.ToInt32(gridSize[0]);
				int frameHeight = gridSize.Length > 1 ? Convert.ToInt32(gridSize[1]) : Convert.ToInt32(gridSize[0]);

				int columnCount = spriteSheet.Width / frameWidth;
				int rowCount = spriteSheet.Height / frameHeight;

				string[] indexString = metaSplit[1].Split('.');
				
				foreach (string f in indexString) {
					string[] range = f.Split(':');
					
					if (range.Length == 1) {
						int frameIndex = Convert.ToInt32(f);
						// Indices run row by row: a 192 px wide sheet with 48 px cells has 4
						// columns, so index 5 is the cell at (48, 48).
						animationFrames.Add(new Rectangle(frameIndex % columnCount * frameWidth, frameIndex / columnCount * frameHeight, frameWidth, frameHeight));
					} else {
						int rangeStart = Convert.ToInt32(range[0]);
						int rangeEnd = Convert.ToInt32(range[1]);
						for (int i = rangeStart; i <= Math.Max(rangeStart, rangeEnd) && i >= Math.Min(rangeStart, rangeEnd); i += rangeEnd > rangeStart ? 1 : -1) {
							animationFrames.Add(new Rectangle(i % columnCount * frameWidth, i / columnCount * frameHeight, frameWidth, frameHeight));
						}
					}
				}
			} catch {
                return false;
            }

            return true;
		}
	}
}
