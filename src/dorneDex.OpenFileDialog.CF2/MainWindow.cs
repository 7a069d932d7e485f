/*
 * Drives the picker window. ShowDialogEx picks the starting folder and splits the filter string
 * into the file-type list, and selecting its first entry stores the active pattern in filter_ext
 * and calls UpdateFileLists to fill lvFiles. Activating a folder, pressing Go or choosing a
 * breadcrumb in txPath sets currentPath and calls UpdateFileLists again. Picking a file writes its
 * full path into Helper.selected_filename, and the OK and Close menu items set Helper.isCancel
 * before closing. Switching views starts a worker thread that updates items through Invoke.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Threading;

namespace dorneDex.OpenFileDialog
{
    partial class MainWindow
    {
        /// <summary>
        /// Only stored here; ShowDialogEx uses it when the directory exists, otherwise it shows a
        /// message and starts at the root.
        /// </summary>
        private string _defaultpath = string.Empty;
        public string DefaultPath
        {
            set { _defaultpath = value;}
        }
        /// <summary>
        /// Entries are separated by ';' and each is "label|pattern", e.g. "Text Files|*.txt;All
        /// Files|*.*" gives two choices whose patterns are *.txt and *.*.
        /// </summary>
        private string _filter = string.Empty ;
        public string Filter
        {
            set { _filter = value; }
        }
        string[] filters_types;

        /// <summary>
        /// Order matters: the designer must create the controls before InitializeControls
        /// configures them and before the handlers are attached.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            InitializeControls();
            InitializeControlEvents();
        }

        /// <summary>
        /// Set DefaultPath and Filter before calling; this blocks until the form closes.
        /// </summary>
        public void ShowDialogEx()
        {
            if (_defaultpath != string.Empty)
            {
                if (Directory.Exists(_defaultpath))
                {
                    currentPath = _defaultpath;
                }
                else
                {
                    MessageBox.Show("Default path does not exist");
                    currentPath = Path.DirectorySeparatorChar.ToString();
                }
            }
            else
            {
                currentPath = Path.DirectorySeparatorChar.ToString();
            }
            if (_filter == string.Empty)
            {
                _filter = "All Files|*.*";
            }
            // Each piece becomes one file-type entry; an empty filter was replaced above by a
            // single "All Files|*.*" entry.
            filters_types = _filter.Split(';');
            ddFileType.Items.Clear();
            foreach (string filtering in filters_types)
            {
                ddFileType.Items.Add(filtering);
            }
            // Moving the selection to the first entry raises ddFileType_SelectedIndexChanged,
            // which sets filter_ext and does the first listing before the form is shown.
            ddFileType.SelectedIndex = 0;
            this.ShowDialog();
        }

        #region Window Prepare Stage
        /// <summary>
        /// Starts in List view with the small-icon cache and removes the View submenu from
        /// menuItem1.
        /// </summary>
        private void InitializeControls()
        {
            lvFiles.View = System.Windows.Forms.View.List;
            lvFiles.SmallImageList = iconcache16.ImageList;
            this.menuItem1.MenuItems.Remove(menuItem2);
        }
        private void InitializeControlEvents()
        {
            this.Resize += new EventHandler(MainWindow_Resize);
            this.lvFiles.ItemActivate += new EventHandler(lvFiles_ItemActivate);
            this.lvFiles.SelectedIndexChanged += new EventHandler(this.lvFiles_SelectedIndexChanged);
            this.txPath.SelectedIndexChanged += new EventHandler(this.txPath_SelectedIndexChanged);
            this.txPath.GotFocus += new EventHandler(this.txPath_GotFocus);
            this.ddFileType.SelectedIndexChanged += new EventHandler(this.ddFileType_SelectedIndexChanged);
            this.btnGo.Click += new EventHandler(this.btnGo_Click);

            this.btnFind.Click += new EventHandler(this.btnFind_Click);

            this.m_View_Large.Click += new EventHandler(Menus);
            this.m_View_Detail.Click += new EventHandler(Menus);
            this.pb_cmd_openFolderTree.Click += new EventHandler(Menus);
            this.menuOK.Click += new EventHandler(Menus);
            this.menuExit.Click += new EventHandler(Menus);
            this.inputPanel1.EnabledChanged += new EventHandler(inputPanel1_EnabledChanged);


        }
        void MainWindow_Resize(object sender, EventArgs e)
        {
            this.PerformAutoScale();
        }






        #endregion


        #region Initial Code Update
        /// <summary>
        /// One handler for every menu item, told apart by sender. OK and Close record the outcome
        /// in Helper.isCancel and abort any details thread still running before closing.
        /// </summary>
        void Menus(object sender, EventArgs e)
        {
            if (sender == menuOK)
            {
                Helper.isCancel = false;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                if (detailsThread != null)
                {
                    detailsThread.Abort();
                }
                this.Close();
                return;
            }
            if (sender == menuExit)
            {
                Helper.isCancel = true;
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                if (detailsThread != null)
                {
                    detailsThread.Abort();
                }
                this.Close();
                return;
            }

            // Either view item toggles between LargeIcon and Details no matter which was clicked;
            // from the initial List view the first toggle goes to LargeIcon. Icons and columns are
            // then refreshed on a worker thread.
            if (sender == m_View_Large || sender == m_View_Detail)
            {
                if (lvFiles.View == View.LargeIcon)
                {
                    lvFiles.View = View.Details;
                }
                else
                {
                    lvFiles.View = View.LargeIcon;
                }
                RefreshFileDetails();
            }
        }
 
        /// <summary>
        /// Items are tagged with full paths: a folder tag, including "..", which carries the
        /// parent's path, navigates into it, and a file tag selects the file.
        /// </summary>
        void lvFiles_ItemActivate(object sender, EventArgs e)
        {
            if (lvFiles.SelectedIndices.Count != 0)
            {
                ListViewItem item = this.lvFiles.Items[lvFiles.SelectedIndices[0]];

                if (Directory.Exists(item.Tag.ToString()))
                {
                    currentPath = item.Tag.ToString();
                    UpdateFileLists();
                }
                else
                {
                    Helper.selected_filename = item.Tag.ToString();
                    this.txFilename.Text = Path.GetFileName(Helper.selected_filename);
                }

            }
        }
        /// <summary>
        /// Plain selection only picks files; folders act only when activated.
        /// </summary>
        void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvFiles.SelectedIndices.Count != 0)
            {
                ListViewItem item = this.lvFiles.Items[lvFiles.SelectedIndices[0]];
                if (File.Exists(item.Tag.ToString()))
                {
                    Helper.selected_filename = item.Tag.ToString();
                    this.txFilename.Text = Path.GetFileName(Helper.selected_filename);
                }
            }
        }



        /// <summary>
        /// Runs on the UI thread through Invoke from the worker loop. Reassigns the icon from the
        /// cache matching the current view and appends the Size and Type column subitems.
        /// </summary>
        void GetFileDetails(ListViewItem item, int State)
        {
            string path;
            path = item.Tag.ToString();
            string fileSize = string.Empty;
            string ext = string.Empty;
            if (File.Exists(path))
            {
                FileInfo fi = new FileInfo(path);
            }
            if (lvFiles.View == View.LargeIcon)
                item.ImageIndex = iconcache32[path];
            else
                item.ImageIndex = iconcache16[path];

            item.SubItems.Add(fileSize);
            item.SubItems.Add(ext);
        }
        #endregion


        #region Filenamemanupilation
        /// <summary>
        /// Text of the form "*.ext" becomes a file-type entry, e.g. "*.txt" adds "TXT Files|*.txt"
        /// and selects it, which relists with that pattern; if that entry already exists nothing
        /// happens. Any other text selects the first item whose name contains it, ignoring case.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            if (this.txFilename.Text != string.Empty)
            {
                string Filename = txFilename.Text;

                if (this.txFilename.Text.Length > 2 && this.txFilename.Text.Substring(0, 2) == "*.")
                {
                    string ffilter = this.txFilename.Text.ToUpper().Substring(2, this.txFilename.Text.Length - 2) + " Files|" + Filename;
                    if (!ddFileType.Items.Contains(ffilter))
                    {
                        ddFileType.Items.Add(ffilter);
                        ddFileType.SelectedIndex = ddFileType.Items.Count - 1;
                        Application.DoEvents();
                    }

                }
                else
                {
                    foreach (ListViewItem item in this.lvFiles.Items)
                    {
                        if (item.Text.ToLower().IndexOf(this.txFilename.Text.ToLower()) != -1)
                        {
                            lvFiles.EnsureVisible(item.Index);
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region Input Panel

        /// <summary>
        /// With the soft keyboard shown, panel4 is docked to the top and shrunk to the visible
        /// desktop height so the list stays above the keyboard; when hidden it fills the window
        /// again.
        /// </summary>
        void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            if (inputPanel1.Enabled)
            {
                panel4.Dock = DockStyle.Top;
                panel4.Height = inputPanel1.VisibleDesktop.Height;
            }
            else
            {
                panel4.Dock = DockStyle.Fill;
            }
        }
        #endregion

        #region Function to update ListView with Directories/Files
        /// <summary>
        /// Navigates to the path typed in txCurrentPath, only when it names an existing directory.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            if (txCurrentPath.Text != string.Empty)
            {
                if (System.IO.Directory.Exists(txCurrentPath.Text))
                {
                    currentPath = txCurrentPath.Text;
                    UpdateFileLists();
                }
                else
                {
                    MessageBox.Show("Path does not exists");
                }
            }
        }

        /// <summary>
        /// Rebuilds a path from the breadcrumb entries up to the selected one: entries are trimmed
        /// of indentation and joined with the separator, the trailing separator is dropped and
        /// "root" is removed. E.g. "root", "  Windows", "    Fonts" with "Windows" selected gives
        /// "root\Windows", then "\Windows".
        /// </summary>
        void txPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            // At the root no breadcrumb entries exist, so there is nothing to rebuild.
            if (txPath.Items.Count == 0)
            {
                return;
            }
            string path = string.Empty;
            int position = 0;
            foreach (string txt in txPath.Items)
            {
                path = path + txt.Trim() + Path.DirectorySeparatorChar;
                if (position == txPath.SelectedIndex)
                {
                    break;
                }
                position++;
            }

            path = path.Substring(0, path.Length - 1).Replace("root", string.Empty);
            // Only the root entry on its own reduces to an empty string, which stands for the root
            // directory.
            if (path == string.Empty)
            {
                path = Path.DirectorySeparatorChar.ToString();
            }

            Application.DoEvents();

            currentPath = path;
            UpdateFileLists();
        }

        /// <summary>
        /// Refills the list for currentPath: when not at root, a ".." entry and the breadcrumbs;
        /// then sorted folders and the files matching the active pattern, each with an icon from
        /// the cache for the current view, while the progress bar counts added items.
        /// </summary>
        private void UpdateFileLists()
        {
            pBar.Value = 0;
            // Clear Listview
            this.lvFiles.Items.Clear();
            this.txPath.Items.Clear();
            Application.DoEvents();

            // Begin update of the listview
            this.lvFiles.BeginUpdate();

            if (currentPath != Path.DirectorySeparatorChar.ToString())
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(currentPath);
                directoryInfo = directoryInfo.Parent;

                ListViewItem item;
                item = new ListViewItem("..");
                item.Tag = directoryInfo.FullName;
                this.lvFiles.Items.Add(item);
                // Splitting "\Windows\Fonts" gives "", "Windows", "Fonts"; the empty leading part
                // shows as "root" and each level is indented two more spaces, which
                // txPath_SelectedIndexChanged trims off again.
                string[] alldir = currentPath.Split(Path.DirectorySeparatorChar);
                int position = 0;
                foreach (string dir in alldir)
                {
                    string disp_dir = dir;
                    if (dir == string.Empty)
                    {
                        disp_dir = "root";
                    }
                    this.txPath.Items.Add(Helper.PadLeft(position, " ") + disp_dir);
                    position = position + 2;
                }
            }



            string[] Directories = Directory.GetDirectories(currentPath);
            // filter_ext holds the label and pattern of the chosen file-type entry; index 1 is the
            // search pattern, such as *.*.
            string[] Files = Directory.GetFiles(currentPath, filter_ext[1]);
            Array.Sort(Directories);
            Array.Sort(Files);


            // One progress step per folder and per file added below.
            this.pBar.Maximum = Directories.Length + Files.Length;

            

            pBar.Visible = true;
            ListViewItem listItem;
            foreach (string directory in Directories)
            {
                listItem = new ListViewItem(Path.GetFileName(directory));
                listItem.Tag = directory;
                if (lvFiles.View == View.LargeIcon)
                    listItem.ImageIndex = iconcache32[directory];
                else
                    listItem.ImageIndex = iconcache16[directory];

                this.lvFiles.Items.Add(listItem);
                pBar.Value += 1;
            }
            foreach (string file in Files)
            {
                listItem = new ListViewItem(Path.GetFileName(file));
                listItem.Tag = file;
                if (lvFiles.View == View.LargeIcon)
                    listItem.ImageIndex = iconcache32[file];
                else
                    listItem.ImageIndex = iconcache16[file];

                this.lvFiles.Items.Add(listItem);  
                pBar.Value += 1;
            }
            txCurrentPath.Text = currentPath;
            // Caret goes to the end so that the deepest part of a long path shows in the narrow
            // box.
            txCurrentPath.SelectionStart = txCurrentPath.Text.Length;
            this.lvFiles.EndUpdate();
        }
        /// <summary>
        /// Hides the bar on the last step: the loop passes zero-based counts, so with Max 5 the
        /// final call has Value 4, and 4 + 1 equals 5.
        /// </summary>
        void UpdateProgress(int Value, int Max)
        {
            pBar.Value = Value;
            if (pBar.Value+1 == Max)
            {
                pBar.Visible = false;
            }
        }
        /// <summary>
        /// detailsThread keeps the latest worker so OK and Close can abort it.
        /// </summary>
        void RefreshFileDetails()
        {
            this.pBar.Value = 0;
            this.pBar.Maximum = this.lvFiles.Items.Count;
            ThreadStart ts = delegate { RefreshFileDetails(lvFiles.Items.Count); };
            detailsThread = new Thread(ts);
            detailsThread.Start();
        }
        /// <summary>
        /// Each step marshals to the UI thread with Invoke, so GetFileDetails and UpdateProgress
        /// touch controls only on the thread that owns them. _cancelPopulate is checked before and
        /// after each step and reset once the loop ends.
        /// </summary>
        void RefreshFileDetails(int TotalListViewItems)
        {
            for (int count = 0; count < TotalListViewItems; count++)
            {
                if (_cancelPopulate)
                {
                    break;
                }
                lvFiles.Invoke(new UpdateFileDetails(GetFileDetails), lvFiles.Items[count], count);
                this.pBar.Invoke(new UpdateProgressBar(UpdateProgress), count, TotalListViewItems);

                if (_cancelPopulate)
                {
                    break;
                }
            }
            _cancelPopulate = false;
        }
        private void ddFileType_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // E.g. "Text Files|*.txt" splits into label and pattern; UpdateFileLists then lists
            // with the pattern.
            filter_ext = ddFileType.SelectedItem.ToString().Split('|');

            this.UpdateFileLists();
        }

        #endregion
        void txPath_GotFocus(object sender, EventArgs e)
        {

        }
    }

 }
