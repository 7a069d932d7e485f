/*
 * Public entry point: OpenDialog copies title, filter and default path into a new MainWindow,
 * shows it modally and maps Helper.isCancel to Cancel or OK, while Filename returns the full path
 * MainWindow stored in Helper.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace dorneDex.OpenFileDialog
{
  public class OpenFileDialog
  {
		string _defaultpath = string.Empty;
		public string DefaultPath
		{
			set { _defaultpath = value; }
		}
    string _filter = string.Empty;
    public string Filter
    {
      get { return _filter; }
      set { _filter = value; }
    }
		string _title = string.Empty;
		public string Title
		{
			get { return _title; }
      set { _title = value; }
		}
		
    public DialogResult OpenDialog()
    {
      MainWindow dlg = new MainWindow();
			dlg.Text = _title;
			dlg.Filter = _filter;
			dlg.DefaultPath = _defaultpath;
      dlg.ShowDialogEx();
      if (Helper.isCancel)
      {
        return DialogResult.Cancel;
      }
      else
      {
        return DialogResult.OK;
      }
      
    }
		
		public string Filename
		{
			get { return Helper.selected_filename ; }
		}
  }
  
}
