using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Threading;

namespace dorneDex.OpenFileDialog
{
    public delegate void UpdateProgressBar(int Value, int Max);
  public delegate void UpdateFileDetails(ListViewItem Item, int State);
  partial class MainWindow : System.Windows.Forms.Form
  {
    IContainer components;




    MainMenu mainMenu1;
    MenuItem m_View_Large;
    MenuItem m_View_Detail;
        MenuItem pb_cmd_openFolderTree;
        private InputPanel inputPanel1;
    MenuItem menuOK;
    MenuItem menuExit;
      MenuItem menuItem1, menuItem4;
      MenuItem menuItem2;
    ComboBox ddFileType;
    Label label1;
    string[] filter_ext;
        Panel panel1;
        ComboBox txPath;
        Button btnGo;
    TextBox txCurrentPath;
    Label label2;
    TextBox txFilename;
    Button btnFind;
    ListView lvFiles;
    ColumnHeader columnHeader1;
    ColumnHeader columnHeader2;
    ColumnHeader columnHeader3;
      Panel panel2;
    Panel panel3;
    Panel panel4;
      // Shell Icon images
      ShellIconCache iconcache16 = new ShellIconCache(ShellIconCache.IconSize.SmallIcon );
      ShellIconCache iconcache32 = new ShellIconCache(ShellIconCache.IconSize.LargeIcon);
      // Current directory
      private string currentPath = Path.DirectorySeparatorChar.ToString();
      ProgressBar pBar;
      // opening folder stuff
      bool _cancelPopulate;
      Thread detailsThread; 

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.pb_cmd_openFolderTree = new System.Windows.Forms.MenuItem();
      this.menuItem4 = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.m_View_Large = new System.Windows.Forms.MenuItem();
      this.m_View_Detail = new System.Windows.Forms.MenuItem();
      this.menuOK = new System.Windows.Forms.MenuItem();
      this.menuExit = new System.Windows.Forms.MenuItem();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.lvFiles = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.panel3 = new System.Windows.Forms.Panel();
      this.txFilename = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnFind = new System.Windows.Forms.Button();
      this.ddFileType = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pBar = new System.Windows.Forms.ProgressBar();
      this.txCurrentPath = new System.Windows.Forms.TextBox();
      this.txPath = new System.Windows.Forms.ComboBox();
      this.btnGo = new System.Windows.Forms.Button();
      this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
      this.panel2.SuspendLayout();
      this.panel4.SuspendLayout();
      this.panel3.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.Add(this.menuOK);
      this.mainMenu1.MenuItems.Add(this.menuExit);
      // 
      // menuItem1
      // 
      this.menuItem1.MenuItems.Add(this.pb_cmd_openFolderTree);
      this.menuItem1.MenuItems.Add(this.menuItem4);
      this.menuItem1.MenuItems.Add(this.menuItem2);
      this.menuItem1.Text = "Menu";
      // 
      // pb_cmd_openFolderTree
      // 
      this.pb_cmd_openFolderTree.Text = "Select Folder";
      // 
      // menuItem4
      // 
      this.menuItem4.Text = "-";
      // 
      // menuItem2
      // 
      this.menuItem2.MenuItems.Add(this.m_View_Large);
      this.menuItem2.MenuItems.Add(this.m_View_Detail);
      this.menuItem2.Text = "View";
      // 
      // m_View_Large
      // 
      this.m_View_Large.Text = "Large";
      // 
      // m_View_Detail
      // 
      this.m_View_Detail.Text = "Detail";
      // 
      // menuOK
      // 
      this.menuOK.Text = "OK";
      // 
      // menuExit
      // 
      this.menuExit.Text = "Close";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.panel4);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(240, 268);
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.lvFiles);
      this.panel4.Controls.Add(this.pBar);
      this.panel4.Controls.Add(this.panel3);
      this.panel4.Controls.Add(this.panel1);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel4.Location = new System.Drawing.Point(0, 0);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(240, 268);
      // 
      // lvFiles
      // 
      this.lvFiles.Activation = System.Windows.Forms.ItemActivation.OneClick;
      this.lvFiles.Columns.Add(this.columnHeader1);
      this.lvFiles.Columns.Add(this.columnHeader2);
      this.lvFiles.Columns.Add(this.columnHeader3);
      this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvFiles.FullRowSelect = true;
      this.lvFiles.Location = new System.Drawing.Point(0, 30);
      this.lvFiles.Name = "lvFiles";
      this.lvFiles.Size = new System.Drawing.Size(240, 177);
      this.lvFiles.TabIndex = 4;
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Name";
      this.columnHeader1.Width = 116;
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Size";
      this.columnHeader2.Width = 60;
      // 
      // columnHeader3
      // 
      this.columnHeader3.Text = "Type";
      this.columnHeader3.Width = 60;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.txFilename);
      this.panel3.Controls.Add(this.label2);
      this.panel3.Controls.Add(this.btnFind);
      this.panel3.Controls.Add(this.ddFileType);
      this.panel3.Controls.Add(this.label1);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel3.Location = new System.Drawing.Point(0, 217);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(240, 51);
      // 
      // txFilename
      // 
      this.txFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
      this.txFilename.Location = new System.Drawing.Point(64, 3);
      this.txFilename.Name = "txFilename";
      this.txFilename.Size = new System.Drawing.Size(129, 21);
      this.txFilename.TabIndex = 7;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(3, 6);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(54, 16);
      this.label2.Text = "Filename";
      // 
      // btnFind
      // 
      this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnFind.Location = new System.Drawing.Point(199, 3);
      this.btnFind.Name = "btnFind";
      this.btnFind.Size = new System.Drawing.Size(39, 21);
      this.btnFind.TabIndex = 4;
      this.btnFind.Text = "Find";
      // 
      // ddFileType
      // 
      this.ddFileType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.ddFileType.Location = new System.Drawing.Point(64, 26);
      this.ddFileType.Name = "ddFileType";
      this.ddFileType.Size = new System.Drawing.Size(173, 22);
      this.ddFileType.TabIndex = 2;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(3, 28);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(54, 16);
      this.label1.Text = "File Type";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.txCurrentPath);
      this.panel1.Controls.Add(this.txPath);
      this.panel1.Controls.Add(this.btnGo);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(240, 30);
      // 
      // pBar
      // 
      this.pBar.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pBar.Location = new System.Drawing.Point(0, 207);
      this.pBar.Name = "pBar";
      this.pBar.Size = new System.Drawing.Size(240, 10);
      this.pBar.Visible = false;
      // 
      // txCurrentPath
      // 
      this.txCurrentPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.txCurrentPath.Location = new System.Drawing.Point(5, 5);
      this.txCurrentPath.Multiline = true;
      this.txCurrentPath.Name = "txCurrentPath";
      this.txCurrentPath.Size = new System.Drawing.Size(174, 18);
      this.txCurrentPath.TabIndex = 13;
      this.txCurrentPath.WordWrap = false;
      // 
      // txPath
      // 
      this.txPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.txPath.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
      this.txPath.Location = new System.Drawing.Point(4, 4);
      this.txPath.Name = "txPath";
      this.txPath.Size = new System.Drawing.Size(188, 22);
      this.txPath.TabIndex = 11;
      // 
      // btnGo
      // 
      this.btnGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnGo.Location = new System.Drawing.Point(198, 4);
      this.btnGo.Name = "btnGo";
      this.btnGo.Size = new System.Drawing.Size(39, 21);
      this.btnGo.TabIndex = 4;
      this.btnGo.Text = "Go";
      // 
      // MainWindow
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.Controls.Add(this.panel2);
      this.Menu = this.mainMenu1;
      this.Name = "MainWindow";
      this.Text = "MainWindow";
      this.ControlBox = false;
      this.panel2.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
