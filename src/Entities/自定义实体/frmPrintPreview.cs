/*
 * Shows a bitmap preview of a VectorDraw printer's output and lets the user change orientation,
 * paper and printer, then print. FormToPrinter pushes the form's choices into mprinter,
 * PrinterToForm pulls the paper list and orientation back, and PrintPreview renders the result
 * into picPreview. InitializeExtra must run before the form is shown, because every handler works
 * on mprinter. PrintPreviwShow.Show drives the dialog in a loop: the select-area button closes it
 * with Ignore, the user picks a rectangle in the drawing, and the dialog reopens until it returns
 * OK or Cancel.
 */
using System;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Actions;


namespace 自定义实体{
	public partial class frmPrintPreview: Form
	{
    	public frmPrintPreview()
    	{
            InitializeComponent();
    	}
    	/// <summary>
    	/// Binds the printer, then syncs in both directions: FormToPrinter first applies the form's
    	/// starting state (landscape checked) to the printer, PrinterToForm then fills the paper
    	/// list from it, and only then is the preview drawn.
    	/// </summary>
    	public void InitializeExtra(vdPrint printer)
    	{
    		mprinter=printer;
    		FormToPrinter();
    		PrinterToForm();
    		PrintPreview();
    	}

    	private void btnPreview_Click(object sender, EventArgs e)
    	{
    		FormToPrinter();
    		PrintPreview();
    	}

    	private void FormToPrinter()
    	{
    		if (mprinter!=null)
    		{
    			// The margins are always 10 on every side, and the output is always black and
    			// white. Scale-to-fit and centring run last, after orientation, margins and paper
    			// are set.
    			mprinter.LandScape=radioLand.Checked;
    			MARGINS newMargins=new MARGINS();
    			newMargins.Top=10;
    			newMargins.Bottom=10;
    			newMargins.Left=10;
    			newMargins.Right=10;
    			mprinter.margins=newMargins;
    			bool isPrintSel=false;
    			if (!isPrintSel)
    			{
    				// On the first call from InitializeExtra the combo is still empty, so
    				// SelectedItem is null and the printer keeps its current paper.
    				Object selPaper=comboPapers.SelectedItem;
    				if (selPaper!=null && (string)selPaper!="")
    				{
    					   mprinter.SelectPaper((string)selPaper);
    				}
    			}
    			// Control.Update processes pending paint messages, so the form repaints before the
    			// slower printer calls below.
    			this.Update();
    			mprinter.OutInBlackWhite = true;
    			mprinter.PrintScaleToFit();
    			mprinter.CenterDrawingToPaper();
         	}
   
    	}

		private void PrintPreview()
		{
    		if (mprinter != null)
    		{
				Image old = picPreview.Image;
				// Renders at 96 dpi into the picture box's display rectangle; the new image is
				// assigned before the old one is disposed, so the box never holds a disposed
				// image.
				picPreview.Image = mprinter.DrawToBitmap(96.0F,picPreview.DisplayRectangle,false);
				if (old != null)
					old.Dispose();
				picPreview.Update();
    		}
 		}

  		private void PrinterToForm()
  		{
    		if (mprinter!=null)
    		{
    			// Repopulating and selecting in the combo raises SelectedIndexChanged, and this
    			// flag stops that handler from calling SelectPaper and redrawing halfway through
    			// the fill.
    			mFireChangedEvent=false;
    			StringArray papers=mprinter.GetPapers();
    			if (papers.Count>0)
    			{
    				comboPapers.Items.Clear();
    				string selPaper=mprinter.GetPaper();
    				int selIndex=0;
    				int i=0;
    				foreach (string s in papers)
    				{
    					comboPapers.Items.Add(s);
    					if (selPaper==s)
    						selIndex=i;
    					i++;
    				}
    				// Example: papers [A4, A3] with current A3 give selIndex 1; a current paper
    				// not in the list leaves selIndex 0, the first entry. For "CustomVdraw" no
    				// index is set, so after Clear the combo shows no selection.
    				if (selPaper!="CustomVdraw")
    				{
    					if (selIndex>comboPapers.Items.Count)
    						selIndex=0;
    					comboPapers.SelectedIndex=selIndex;
    				}
    			}
    			mFireChangedEvent=true;
    			// Changing the radio state raises radioPortrait_CheckedChanged whenever portrait
    			// is checked or unchecked, which redraws the preview; the event flag does not
    			// guard that handler.
    			if (mprinter.LandScape)
    			{
    				radioLand.Checked=true;
    			}
    			else
    			{
    				radioPortrait.Checked=true;
    			}
    		}
    	}

    	private void btnSelPrint_Click(object sender, EventArgs e)
    	{
    		FormToPrinter();
    		// An Abort result is taken to mean that no printer is installed. Any other result
    		// falls through so the form reloads papers and orientation from the possibly changed
    		// printer.
    		if (mprinter.PrinterSetup()==DialogResult.Abort)
    		{
    			MessageBox.Show("您没有安装打印机！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
    		}
    		PrinterToForm();
    	}
    		
    	/// <summary>
    	/// Public so that PrintPreviwShow.Show can refresh the preview after it sets a new
    	/// PrintWindow.
    	/// </summary>
    	public void UpdatePicture()
    	{
    		FormToPrinter();
    		PrintPreview();
    	}

    	private void comboPapers_SelectedIndexChanged(object sender, EventArgs e)
    	{
    		if (mFireChangedEvent)
    		{
    			string selPaper=(string)comboPapers.SelectedItem;
    			if (selPaper!=null && selPaper!="")
    			{
    				mprinter.SelectPaper(selPaper);
    			}
    			UpdatePicture();
   		}
    	}

    	private void radioPortrait_CheckedChanged(object sender, EventArgs e)
    	{
    		UpdatePicture();
    	}

    	private void btnPrint_Click(object sender, EventArgs e)
    	{
    		mprinter.PrintOut();
    	}

    	private void btnSelArea_Click(object sender, EventArgs e)
    	{
    		// Setting DialogResult on a modal form hides it, and Ignore tells PrintPreviwShow.Show
    		// to ask for a print area.
    		this.DialogResult=DialogResult.Ignore;//选择区域
    	}

    	private void frmPrintPreview_SizeChanged(object sender, EventArgs e)
    	{
    		PrintPreview();
    	}

    	private void btnExit_Click(object sender, EventArgs e)
    	{
    		// Cancel is one of the two results that end the loop in PrintPreviwShow.Show.
    		this.DialogResult=DialogResult.Cancel;
    		this.Close();
    	}
    }
    public class PrintPreviwShow {
        public static void Show(vdDocument Doc) {
            frmPrintPreview frm = new frmPrintPreview();
            // Clears any window left from an earlier run, so the first preview uses the printer's
            // default extent.
            Doc.ActionLayout.Printer.PrintWindow = null;
            frm.InitializeExtra(Doc.ActionLayout.Printer);
            DialogResult val;
            // ShowDialog hides the form rather than disposing it when DialogResult is set, so the
            // same form and printer state are shown again on each pass; the form is disposed only
            // after the loop ends.
            do {
                val = frm.ShowDialog();
                switch (val) {
                    case DialogResult.Ignore://选择区域
                        Box box = null;
                        Doc.Prompt("选择区域:");
                        // Only a Success result replaces PrintWindow; on any other result the
                        // previous window and preview stay as they were. Prompt(null) then clears
                        // the prompt text.
                        StatusCode res = Doc.ActionUtility.getUserRectViewCS(null, out box);
                        Doc.Prompt(null);
                        if (res == StatusCode.Success) {
                            Doc.ActionLayout.Printer.PrintWindow = box;
                            frm.UpdatePicture();
                        }
                        break;
                    default:
                        //确定或者取消
                        break;
                }
            } while (val != DialogResult.OK && val != DialogResult.Cancel);
            frm.Dispose();
        }
    }
}
