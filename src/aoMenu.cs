/*
 * Edits the pool sprite whose index is given at construction: typing rewrites its frame spec and
 * tints the box tomato when parsing fails, the slider sets its scale, and delete removes it; the
 * borderless form closes on losing focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SheetPlayer {
	public partial class aoMenu : Form {
		private int index;

		public aoMenu(int i) {
			InitializeComponent();
			index = i;
			tbMetaData.Text = mainForm.aoPool[index].metaData;
			tbSize.Value = mainForm.aoPool[index].size;
		}

		private void tbMetaData_TextChanged(object sender, EventArgs e) {
			mainForm.aoPool[index].metaData = tbMetaData.Text;
			tbMetaData.BackColor = mainForm.aoPool[index].updateMetaData() ? Color.White : Color.Tomato;
		}
		private void tbSize_Scroll(object sender, EventArgs e) {
			mainForm.aoPool[index].size = tbSize.Value;
		}
		private void cmdDelete_Click(object sender, EventArgs e) {
			mainForm.aoPool.RemoveAt(index);
			this.Close();
		}

		private void aoMenu_Deactivate(object sender, EventArgs e) {
			this.Close();
		}
	}
}
