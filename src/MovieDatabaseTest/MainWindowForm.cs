/*
 * Scans a Movies folder on drive letters c through p for video files, lists each one as a flat
 * node in a tree view, and lets the user filter, play, open the containing folder, rename, hide
 * and export the list. The constructor runs the scan through DisplayTheList, which recurses into
 * subfolders and passes each matching file to MakeANode. MakeANode fills two parallel lists,
 * arrayListOfMovies with nodes and arrayListMovieNameList with display names, at matching indices.
 * The search filter and the export read these lists rather than the tree. Each node's Name holds
 * the full file path, and its Text holds the file name without its four-character extension.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;

namespace MovieDatabaseTest
{
	public class MainWindowForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeViewListOfFiles;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem hideThisFromListToolStripMenuItem;
		private System.Windows.Forms.TextBox textBoxSearch;
		private System.Windows.Forms.Label labelShowFilePath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripMenuItem openFolderToolStripMenuItem;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportMovieListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem buildToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpContentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutDeveloperToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendFeedbackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem buildMovieDatabaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addANewMovieToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem actorActressListToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem movieGenresToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.Label labelNumberOfMovies;
		
		/// <summary>
		/// Collects nodes through addToCombineToolStripMenuItem_Click until button1_Click moves
		/// them under one new parent node.
		/// </summary>
		private System.Collections.Generic.Queue<TreeNode> q;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindowForm));
			this.treeViewListOfFiles = new System.Windows.Forms.TreeView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.hideThisFromListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.textBoxSearch = new System.Windows.Forms.TextBox();
			this.labelShowFilePath = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportMovieListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buildMovieDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addANewMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.actorActressListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.movieGenresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutDeveloperToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelNumberOfMovies = new System.Windows.Forms.Label();
			this.contextMenuStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewListOfFiles
			// 
			this.treeViewListOfFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewListOfFiles.ContextMenuStrip = this.contextMenuStrip1;
			this.treeViewListOfFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.treeViewListOfFiles.Location = new System.Drawing.Point(28, 106);
			this.treeViewListOfFiles.Name = "treeViewListOfFiles";
			this.treeViewListOfFiles.Size = new System.Drawing.Size(844, 475);
			this.treeViewListOfFiles.TabIndex = 1;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.hideThisFromListToolStripMenuItem,
				this.openFolderToolStripMenuItem,
				this.renameToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(172, 70);
			// 
			// hideThisFromListToolStripMenuItem
			// 
			this.hideThisFromListToolStripMenuItem.Name = "hideThisFromListToolStripMenuItem";
			this.hideThisFromListToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.hideThisFromListToolStripMenuItem.Text = "Hide this from List";
			this.hideThisFromListToolStripMenuItem.Click += new System.EventHandler(this.hideThisFromListToolStripMenuItem_Click);
			// 
			// openFolderToolStripMenuItem
			// 
			this.openFolderToolStripMenuItem.Name = "openFolderToolStripMenuItem";
			this.openFolderToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.openFolderToolStripMenuItem.Text = "Open Folder";
			this.openFolderToolStripMenuItem.Click += new System.EventHandler(this.openFolderToolStripMenuItem_Click);
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			this.renameToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.renameToolStripMenuItem.Text = "Rename";
			this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
			// 
			// textBoxSearch
			// 
			this.textBoxSearch.Location = new System.Drawing.Point(159, 68);
			this.textBoxSearch.Name = "textBoxSearch";
			this.textBoxSearch.Size = new System.Drawing.Size(487, 20);
			this.textBoxSearch.TabIndex = 0;
			this.textBoxSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxSearch_KeyUp);
			// 
			// labelShowFilePath
			// 
			this.labelShowFilePath.AutoSize = true;
			this.labelShowFilePath.Location = new System.Drawing.Point(156, 37);
			this.labelShowFilePath.Name = "labelShowFilePath";
			this.labelShowFilePath.Size = new System.Drawing.Size(0, 13);
			this.labelShowFilePath.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(58, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "File Location:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(91, 69);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Search :";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.buildToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(884, 24);
			this.menuStrip1.TabIndex = 10;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.exportMovieListToolStripMenuItem,
				this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// exportMovieListToolStripMenuItem
			// 
			this.exportMovieListToolStripMenuItem.Name = "exportMovieListToolStripMenuItem";
			this.exportMovieListToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.exportMovieListToolStripMenuItem.Text = "Export Movie List";
			this.exportMovieListToolStripMenuItem.Click += new System.EventHandler(this.exportMovieListToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// buildToolStripMenuItem
			// 
			this.buildToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.buildMovieDatabaseToolStripMenuItem,
				this.addANewMovieToolStripMenuItem,
				this.actorActressListToolStripMenuItem,
				this.movieGenresToolStripMenuItem});
			this.buildToolStripMenuItem.Name = "buildToolStripMenuItem";
			this.buildToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.buildToolStripMenuItem.Text = "Build";
			// 
			// buildMovieDatabaseToolStripMenuItem
			// 
			this.buildMovieDatabaseToolStripMenuItem.Name = "buildMovieDatabaseToolStripMenuItem";
			this.buildMovieDatabaseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.buildMovieDatabaseToolStripMenuItem.Text = "Build Movie Database";
			this.buildMovieDatabaseToolStripMenuItem.Click += new System.EventHandler(this.underConstructionToolStripMenuItem_Click);
			// 
			// addANewMovieToolStripMenuItem
			// 
			this.addANewMovieToolStripMenuItem.Name = "addANewMovieToolStripMenuItem";
			this.addANewMovieToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.addANewMovieToolStripMenuItem.Text = "Add a New Movie";
			this.addANewMovieToolStripMenuItem.Click += new System.EventHandler(this.underConstructionToolStripMenuItem_Click);
			// 
			// actorActressListToolStripMenuItem
			// 
			this.actorActressListToolStripMenuItem.Name = "actorActressListToolStripMenuItem";
			this.actorActressListToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.actorActressListToolStripMenuItem.Text = "Actor / Actress List";
			this.actorActressListToolStripMenuItem.Click += new System.EventHandler(this.underConstructionToolStripMenuItem_Click);
			// 
			// movieGenresToolStripMenuItem
			// 
			this.movieGenresToolStripMenuItem.Name = "movieGenresToolStripMenuItem";
			this.movieGenresToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
			this.movieGenresToolStripMenuItem.Text = "Movie Genres";
			this.movieGenresToolStripMenuItem.Click += new System.EventHandler(this.underConstructionToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.helpContentToolStripMenuItem,
				this.aboutDeveloperToolStripMenuItem,
				this.sendFeedbackToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// helpContentToolStripMenuItem
			// 
			this.helpContentToolStripMenuItem.Name = "helpContentToolStripMenuItem";
			this.helpContentToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.helpContentToolStripMenuItem.Text = "Help Content";
			this.helpContentToolStripMenuItem.Click += new System.EventHandler(this.helpContentToolStripMenuItem_Click);
			// 
			// aboutDeveloperToolStripMenuItem
			// 
			this.aboutDeveloperToolStripMenuItem.Name = "aboutDeveloperToolStripMenuItem";
			this.aboutDeveloperToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.aboutDeveloperToolStripMenuItem.Text = "About Developer";
			this.aboutDeveloperToolStripMenuItem.Click += new System.EventHandler(this.aboutDeveloperToolStripMenuItem_Click);
			// 
			// sendFeedbackToolStripMenuItem
			// 
			this.sendFeedbackToolStripMenuItem.Name = "sendFeedbackToolStripMenuItem";
			this.sendFeedbackToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
			this.sendFeedbackToolStripMenuItem.Text = "Send Feedback";
			this.sendFeedbackToolStripMenuItem.Click += new System.EventHandler(this.sendFeedbackToolStripMenuItem_Click);
			// 
			// labelNumberOfMovies
			// 
			this.labelNumberOfMovies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelNumberOfMovies.AutoSize = true;
			this.labelNumberOfMovies.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNumberOfMovies.Location = new System.Drawing.Point(28, 587);
			this.labelNumberOfMovies.Name = "labelNumberOfMovies";
			this.labelNumberOfMovies.Size = new System.Drawing.Size(176, 17);
			this.labelNumberOfMovies.TabIndex = 11;
			this.labelNumberOfMovies.Text = "The Number of Movies are: ";
			// 
			// MainWindowForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = MovieDatabaseTest.Properties.Resources.background;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(884, 612);
			this.Controls.Add(this.labelNumberOfMovies);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.treeViewListOfFiles);
			this.Controls.Add(this.textBoxSearch);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelShowFilePath);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(700, 500);
			this.Name = "MainWindowForm";
			this.Text = "Norralix Personal Movie Database";
			this.contextMenuStrip1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Parallel lists: index i here and in arrayListMovieNameList describe the same movie, and
		/// rename relies on that pairing to update the name by index.
		/// </summary>
		ArrayList arrayListOfMovies = new ArrayList();
		ArrayList arrayListMovieNameList = new ArrayList();
		public MainWindowForm()
		{
			
			InitializeComponent();
			treeViewListOfFiles.DoubleClick+= new EventHandler(TreeItemDoubleClicked);
			treeViewListOfFiles.AfterSelect+= new TreeViewEventHandler(TreeItemAfterSelect);
			q = new System.Collections.Generic.Queue<TreeNode>();
			// Each drive letter from c to p is tried in turn, and any failure on one drive is
			// swallowed so the scan carries on with the next.
			for( char drive = 'c'; drive <= 'p'; drive ++ )
			{
				try
				{   
					string strLocation = drive + @":\Movies\";
					this.DisplayTheList( strLocation );
				}
				catch (System.Exception SomeException)
				{
				}
			}

			// With nothing found, the tree view is disposed and a warning label takes its place,
			// and the count label keeps its designer text.
			if( treeViewListOfFiles.Nodes.Count == 0 )
			{
				string strWarning = 
					
						@"You Movie List are currently empty.

Please close this Application now and then, keep all of your movies (files or folders) in any of your Drives in a folder named 'Movies'.
Example: Keep all of your Movies containing files and folders in 'D:\Movies' or 'E:\Movies' or 'F:\Movies'  etc.
Then run again this Application.

This software scan all folder and files inside all drives 'Movies' folder and show them as a list.
";
				treeViewListOfFiles.Dispose();
				System.Windows.Forms.Label labelWarning = new Label();
				labelWarning.Location = new Point( 50, 150 );
				labelWarning.BackColor = Color.Transparent;
				labelWarning.ForeColor = Color.FromArgb( 64, 0, 0 );
				labelWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
				labelWarning.AutoSize = true;
				labelWarning.Text = strWarning;
				this.Controls.Add( labelWarning );
			}
			else
			{
				labelNumberOfMovies.Text = "The Number of Movies are : " + treeViewListOfFiles.Nodes.Count.ToString();
			}
		}
		
		/// <summary>
		/// The path must end with a backslash, because file and subfolder names are appended to it
		/// directly. Files and subfolders are read in separate try blocks, so a failure listing
		/// files still lets the method recurse into subfolders. A folder that cannot be read is
		/// skipped silently.
		/// </summary>
		private void DisplayTheList(string str)
		{
			DirectoryInfo dir = new DirectoryInfo(str);
			try
			{
				foreach (FileInfo f in dir.GetFiles( "*.*" ))
				{
					// The extension check ignores case, so "Movie.MKV" matches as well as
					// "movie.mkv".
					if( f.Name.EndsWith( ".mkv", true, null ) == true ||
						f.Name.EndsWith( ".avi", true, null ) == true ||
						f.Name.EndsWith( ".mp4", true, null ) == true ||
						f.Name.EndsWith( ".vob", true, null ) == true )
						this.MakeANode( str + f.Name );
				}
			}
			catch( System.Exception e )
			{
			}

			try
			{
				foreach (DirectoryInfo d in dir.GetDirectories("*.*"))
				{
					this.DisplayTheList( str + d.Name + "\\" );
				}
			}
			catch( System.Exception e )
			{
			}
			
		}
		/// <summary>
		/// For example, "D:\Movies\Action\The Matrix (1999).mkv" splits on backslashes, and its
		/// last part loses four characters to give "The Matrix (1999)". Every node goes at the tree
		/// root, so the folder structure is not shown.
		/// </summary>
		private void MakeANode( string name )
		{
			string[] strArrayOfDirectories = name.Split('\\');
			TreeNode tn = new TreeNode();
			tn.Text = strArrayOfDirectories[strArrayOfDirectories.Length-1].Substring(0, 
				strArrayOfDirectories[strArrayOfDirectories.Length-1].Length-4);
			tn.Name = name;
			
			this.arrayListOfMovies.Add( tn );
			
			this.arrayListMovieNameList.Add( tn.Text );
			
			treeViewListOfFiles.Nodes.Add( tn );
			
		}
		
		// TreeNode Double Clicked. Used for playing movie.
		private void TreeItemDoubleClicked( object o, EventArgs e )
		{
			// Process.Start on the file path hands the file to whatever program is associated with
			// its type. Any failure is reported as a moved, renamed or deleted file.
			if( treeViewListOfFiles.SelectedNode != null )
			{
				labelShowFilePath.Text = treeViewListOfFiles.SelectedNode.Name;
				try
				{
					System.Diagnostics.Process.Start( labelShowFilePath.Text );
				}
				catch (System.Exception ee)
				{
					MessageBox.Show(null, "The File has Moved or Renamed or Deleted. Please Restart the program", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		private void TreeItemAfterSelect( object o, TreeViewEventArgs e )
		{
			labelShowFilePath.Text = treeViewListOfFiles.SelectedNode.Name;
		}

		private void reToolStripMenuItem_Click(object sender, EventArgs e)
		{
			

		}
		
		// Command for "Hide This from List"
		private void hideThisFromListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if( treeViewListOfFiles.SelectedNode == null ) return;
			// The node leaves only the tree and stays in arrayListOfMovies, so the next search
			// keystroke adds it back.
			treeViewListOfFiles.Nodes.Remove( treeViewListOfFiles.SelectedNode );
		}
		
		private void addToCombineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			q.Enqueue( treeViewListOfFiles.SelectedNode );
		}
		
		private void button1_Click(object sender, EventArgs e)
		{
			// Each queued node is detached from the root and re-added under a parent named
			// "NewNode1", and the queue is then emptied.
			TreeNode tn = new TreeNode("NewNode1");
			foreach( TreeNode t in q )
			{
				this.treeViewListOfFiles.Nodes.Remove( t );
				tn.Nodes.Add( t );
			}
			q.Clear();
			this.treeViewListOfFiles.Nodes.Add( tn );
		}
		
		private void textBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
		{
			this.afterClick();
		}
		
		/// <summary>
		/// The query is lowercased and split on single spaces. A movie is kept only if every piece
		/// is a substring of its lowercased name. For example, "matrix 1999" becomes ["matrix",
		/// "1999"], and both pieces occur in "the matrix (1999)". An empty query restores all
		/// movies. The tree is rebuilt from arrayListOfMovies in scan order each time, and the
		/// count label is then refreshed.
		/// </summary>
		private void afterClick()
		{
			string textToBeSearch = textBoxSearch.Text.ToLower();

			if( textToBeSearch.Length > 0 )
			{
				treeViewListOfFiles.Nodes.Clear();
				for( int i = 0; i < arrayListOfMovies.Count; i++ )
				{
					TreeNode tn = ((TreeNode)arrayListOfMovies[i]);
					string movieName = (string)this.arrayListMovieNameList[i];
					movieName = movieName.ToLower();
					
					string[] strToBeSearchArray = textToBeSearch.Split(' ');

					int toSkipWhileLoop = 0;

					for( int j = 0; j < strToBeSearchArray.Length; j++ )
					{
						// IndexOf of an empty piece, which comes from doubled spaces, returns 0,
						// so that piece matches every name.
						if( movieName.IndexOf( strToBeSearchArray[j] ) <= -1 )
						{
							toSkipWhileLoop = 1;
							break;
						}
					}
					

					if( toSkipWhileLoop == 0 )
						treeViewListOfFiles.Nodes.Add( tn );
				}
			}
			else
			{
				treeViewListOfFiles.Nodes.Clear();
				for( int i = 0; i < arrayListOfMovies.Count; i++ )
				{
					TreeNode tn = ((TreeNode)arrayListOfMovies[i]);
					treeViewListOfFiles.Nodes.Add( tn );
				}
			}
			this.labelNumberOfMovies.Text = "The Number of Movies are : " + treeViewListOfFiles.Nodes.Count.ToString();
		}
		
		private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
		{
			this.afterClick();
		}
		
		/// <summary>
		/// This handler is attached to KeyUp, so the filter runs again after each key release.
		/// </summary>
		private void textBoxSearch_KeyUp(object sender, KeyEventArgs e)
		{
			this.afterClick();
		}
		
		private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string strLocation = "";
			try
			{   
				// With no node selected, this line throws, and the catch shows the message with an
				// empty location.
				string strFullPath = treeViewListOfFiles.SelectedNode.Name;
				string[] str = strFullPath.Split('\\');
				// All path parts except the file name are rejoined with a trailing backslash, so
				// Process.Start opens the folder itself.
				for( int i = 0; i < str.Length-1; i++ )
					strLocation += str[i] + "\\";

				System.Diagnostics.Process.Start( strLocation );
			}
			catch (System.Exception SomeException)
			{   MessageBox.Show("Error while trying to access to open the folder :" + strLocation );  
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Opens the feedback page through the shell, and failures are ignored.
		/// </summary>
		private void sendFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start( "http://www.norralix.example/contact.php" );
			}
			catch (System.Exception SomeException)
			{ 
			}
		}

		private void aboutDeveloperToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start( "http://www.norralix.example/" );
			}
			catch (System.Exception SomeException)
			{ 
			}
		}
		
		/// <summary>
		/// The four Build menu items all share this handler.
		/// </summary>
		private void underConstructionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MessageBox.Show("As it is a Alpha version, so this option is still under construction! Please visit my website sometimes later to get full version of the software.\r\nPlease see Help -> Help Content.", "This option is still under construction!");
		}
		
		private void helpContentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HelpContent helpContent = new HelpContent();
			helpContent.Show();
		}

		private void renameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if( treeViewListOfFiles.SelectedNode == null ) return;
			string movieFullPath = treeViewListOfFiles.SelectedNode.Name;
			
			// Split path with '\' sign. Get the last string from the list which is the movie name.
			string[] temp = movieFullPath.Split('\\');
			string movieName = temp[temp.Length-1];

			// The extension is taken to be the last four characters, such as ".mkv", and is
			// reattached unchanged to the new name.
			string format = movieName.Substring( movieName.Length -4, 4 );
			movieName =  movieName.Substring(0, movieName.Length-4);

			string newMovieName = takeMovieNameFromUser( movieName );
			
			// An unchanged name, or a cancelled dialog, which returns the original name, leaves
			// the file alone.
			if( newMovieName == movieName ) return;

			string newFileName = newMovieName + format;

			// Finding Directory path
			string path = "";
			for( int i = 0; i < temp.Length -1; i++ )
				path += temp[i] + "\\";

			string folderPath = path;
			path += newFileName;

			// Rename Movie
			try
			{
				// The file is moved first. The node, the path label and the name list change only
				// if the move succeeds.
				File.Move( movieFullPath, path );
				treeViewListOfFiles.SelectedNode.Name = path;
				treeViewListOfFiles.SelectedNode.Text = newMovieName;
				labelShowFilePath.Text = path;

				// The search is by reference, so it finds the same TreeNode object that MakeANode
				// stored.
				int movieIndex = arrayListOfMovies.IndexOf( treeViewListOfFiles.SelectedNode );
				if( movieIndex >= 0 ) arrayListMovieNameList[movieIndex] = newMovieName;

				// A subtitle file with the same base name is renamed with the movie, trying ".srt"
				// and then ".SRT". If that move fails, the error is shown, but the movie rename
				// has already happened.
				FileInfo fi = new FileInfo( folderPath + movieName + ".srt" );
				if( fi.Exists )
				{
					File.Move( folderPath + movieName + ".srt" , folderPath + newMovieName + ".srt" );
				}
				else
				{
					fi = new FileInfo( folderPath + movieName + ".SRT" );
					if( fi.Exists )
					{
						File.Move( folderPath + movieName + ".SRT" , folderPath + newMovieName + ".SRT" );
					}
				}
			}
			catch (System.Exception ee)
			{
				MessageBox.Show(null, "Error while trying to rename :\r\n" + ee.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// The dialog repeats until every character passes checkWhetherValidLetter. An empty answer
		/// counts as a cancel and returns the original name. Each prompt offers the original name
		/// as its default, not the last rejected attempt.
		/// </summary>
		private static string takeMovieNameFromUser( string movieName )
		{
			string newMovieName = movieName;
			bool done;
			do
			{
				done = true;
				newMovieName = InputDialogBox.Show("Enter New Movie Name. Standard form of name could like: The Matrix (1999)", movieName );
				if( newMovieName == "" )
					return movieName;

				for( int i = 0; i < newMovieName.Length; i++ )
				{	if( !checkWhetherValidLetter( newMovieName[i] ) )
					{
						MessageBox.Show("Only use these charecters: A-Z  a-z  0-9  - _ ( ) [space] . , '", "Error!");
						done = false;
						break;
					}
				}
			}
			while( !done );
			return newMovieName;
		}

		/// <summary>
		/// Accepts ASCII letters, digits, and the characters - _ ( ) space [ ] . , ' and rejects
		/// everything else, including path separators and non-ASCII letters.
		/// </summary>
		private static bool checkWhetherValidLetter( char ch )
		{	if( ch >= 'A' && ch <= 'Z' ) return true;
			if( ch >= 'a' && ch <= 'z' ) return true;
			if( ch >= '0' && ch <= '9' ) return true;
			switch( ch )
			{	case '-':	return true;
				case '_':	return true;
				case '(':	return true;
				case ')':	return true;
				case ' ':	return true;
				case '[':	return true;
				case ']':	return true;
				case '.':	return true;
				case ',':	return true;
				case '\'':	return true;
			}
			return false;
		}

		private void exportMovieListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The names are copied and sorted, so the export lists every scanned movie whatever
			// the current filter or hidden nodes. The lines are numbered from 1, as in "1) The
			// Matrix (1999)".
			string[] tempNameList = new string[arrayListMovieNameList.Count];
			for( int i = 0; i < arrayListMovieNameList.Count; i++ )
				tempNameList[i] = (string)arrayListMovieNameList[i];
			
			Array.Sort(tempNameList); 

			SaveFileDialog SaveFileDialog1 = new SaveFileDialog();

			SaveFileDialog1.Filter = "Text File|*.txt";
	        SaveFileDialog1.Title = "Save as Text File";
	        SaveFileDialog1.ShowDialog();

			try
			{
				// A cancelled dialog leaves FileName empty, and nothing is written.
				if(SaveFileDialog1.FileName != "")
	            {
					FileStream FileStream1 = (System.IO.FileStream)SaveFileDialog1.OpenFile();
		            TextWriter tw = new StreamWriter(FileStream1);
					try
					{
						for( int i = 0; i < tempNameList.Length; i++ )
							tw.WriteLine((i+1).ToString() + ") " + tempNameList[i]);
					}
					finally
					{
						// The writer is closed in finally, so the file is released even if a write
						// fails.
						tw.Close();
						FileStream1.Close();
					}
					
				}
			}
			catch( System.Exception ee )
			{  MessageBox.Show(null, "Some error happen while trying to save Movie List in Text File. Please Close and Restart the Application", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
