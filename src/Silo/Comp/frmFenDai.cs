using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace 料仓.Comp
{
    /// <summary>
    /// Add / edit dialog for one band of compFenDai. The caller sets the band number and the
    /// material choices, shows it, and reads the values back after OK.
    /// </summary>
    public partial class frmFenDai : Form
    {
        public frmFenDai()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set with the band's number ("3"); shown and read back as "第3带分带", the text the band
        /// list uses.
        /// </summary>
        public string Index
        {
            get { return lblIndex.Text; }
            set { lblIndex.Text = "第" + value + "带分带"; }
        }
        public string 高度
        {
            get { return tbHeight.Text; }
            set { tbHeight.Text = value; }
        }
        public string 厚度
        {
            get { return tbThickness.Text; }
            set { tbThickness.Text = value; }
        }
        /// <summary>
        /// The combo's text, so a material not in 材料组 is kept too.
        /// </summary>
        public string 材料
        {
            get { return cbCaiLiao.Text; }
            set { cbCaiLiao.Text = value; }
        }
        /// <summary>
        /// The combo's own item list; items added here are the choices shown.
        /// </summary>
        public ComboBox.ObjectCollection 材料组
        {
            get { return cbCaiLiao.Items; }
        }

        /// <summary>
        /// Shared by the height and thickness boxes. Cancelling keeps focus in the box until its
        /// text parses as a double in the current culture; empty text fails too.
        /// </summary>
        private void tbHeight_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            double v;
            if (!double.TryParse(t.Text, out v))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Closes with OK only when both boxes hold numbers; otherwise the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.ValidateChildren())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
