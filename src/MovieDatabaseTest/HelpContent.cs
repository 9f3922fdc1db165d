/*
 * Shows a fixed, read-only, vertically scrolling help text that fills the whole window.
 */
using System;
using System.Windows.Forms;

namespace MovieDatabaseTest
{
	public class HelpContent : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxHelp;

		public HelpContent()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBoxHelp = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBoxHelp
			// 
			this.textBoxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxHelp.Multiline = true;
			this.textBoxHelp.Name = "textBoxHelp";
			this.textBoxHelp.ReadOnly = true;
			this.textBoxHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHelp.TabIndex = 0;
			this.textBoxHelp.Text = @"Keeping your movies
Keep your movies in a folder named 'Movies' on any drive from C to P, for example 'D:\Movies'. The movies may be files right in that folder or in subfolders of it. Files with the extensions .mkv, .avi, .mp4 and .vob are listed when the program starts.

Searching
Type in the Search box. A movie is listed when its name holds every word you type, in any order; upper and lower case are the same. Clear the box to see every movie again.

File Location
Select a movie to see where its file is.

Playing
Double-click a movie to play it.

Right-click menu
Hide this from List: removes the movie from the list until the next search.
Open Folder: opens the folder that holds the movie.
Rename: gives the movie file a new name. Only these characters may be used: A-Z a-z 0-9 - _ ( ) space [ ] . , '
A subtitle with the movie's name (.srt) is renamed along with it.

File -> Export Movie List
Saves the names of all movies, sorted and numbered, in a text file.

Build menu
This is an Alpha version: the Build menu is still under construction.";
			// 
			// HelpContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 462);
			this.Controls.Add(this.textBoxHelp);
			this.Name = "HelpContent";
			this.Text = "Help Content";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
