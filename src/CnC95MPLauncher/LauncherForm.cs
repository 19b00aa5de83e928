/*
 * A fixed-size launcher window built on TForm, with six image buttons that start tools found under
 * Program.path. InitializeComponent hides TForm's caption buttons, turns off resizing and
 * double-click maximize, and draws a 5-pixel dark green line border. Most handlers start an
 * executable and then exit the application, even when the start fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using BrareTro.Forms;

namespace CnC95MPLauncher
{
	public class LauncherForm : TForm
	{
		private TPictureBox PlayOnlineButton;
		private TPictureBox SkirmishButton;
		private TPictureBox SettingsButton;
		private TPictureBox MapEditor1Button;
		private TPictureBox MapEditor2Button;
		private TPictureBox Exit1Button;
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.PlayOnlineButton = new BrareTro.Forms.TPictureBox();
			this.SkirmishButton = new BrareTro.Forms.TPictureBox();
			this.SettingsButton = new BrareTro.Forms.TPictureBox();
			this.MapEditor1Button = new BrareTro.Forms.TPictureBox();
			this.MapEditor2Button = new BrareTro.Forms.TPictureBox();
			this.Exit1Button = new BrareTro.Forms.TPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WindowStateButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ExitButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PlayOnlineButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SkirmishButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SettingsButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MapEditor1Button)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MapEditor2Button)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Exit1Button)).BeginInit();
			this.SuspendLayout();
			// 
			// MinimizeButton
			// 
			this.MinimizeButton.Location = new System.Drawing.Point(603, 5);
			this.MinimizeButton.Visible = false;
			// 
			// WindowStateButton
			// 
			this.WindowStateButton.Location = new System.Drawing.Point(631, 5);
			this.WindowStateButton.Visible = false;
			// 
			// ExitButton
			// 
			this.ExitButton.Location = new System.Drawing.Point(659, 5);
			this.ExitButton.Visible = false;
			// 
			// PlayOnlineButton
			// 
			this.PlayOnlineButton.BackColor = System.Drawing.Color.Transparent;
			this.PlayOnlineButton.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.PlayOnlineButtonGray;
			this.PlayOnlineButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.PlayOnlineButton.BorderColor = System.Drawing.Color.DarkGreen;
			this.PlayOnlineButton.BorderColorHover = System.Drawing.Color.Lime;
			this.PlayOnlineButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.PlayOnlineButton.LabelColor = System.Drawing.Color.Silver;
			this.PlayOnlineButton.LabelColorHover = System.Drawing.Color.Lime;
			this.PlayOnlineButton.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PlayOnlineButton.LabelText = "Play Online";
			this.PlayOnlineButton.Location = new System.Drawing.Point(24, 24);
			this.PlayOnlineButton.Margin = new System.Windows.Forms.Padding(15);
			this.PlayOnlineButton.Name = "PlayOnlineButton";
			this.PlayOnlineButton.Size = new System.Drawing.Size(200, 200);
			this.PlayOnlineButton.TabIndex = 15;
			this.PlayOnlineButton.TabStop = false;
			this.PlayOnlineButton.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.PlayOnlineButtonGray;
			this.PlayOnlineButton.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.PlayOnlineButton;
			this.PlayOnlineButton.Click += new System.EventHandler(this.PlayOnlineButton_Click);
			// 
			// SkirmishButton
			// 
			this.SkirmishButton.BackColor = System.Drawing.Color.Transparent;
			this.SkirmishButton.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.SkirmishButtonGray;
			this.SkirmishButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.SkirmishButton.BorderColor = System.Drawing.Color.DarkGreen;
			this.SkirmishButton.BorderColorHover = System.Drawing.Color.Lime;
			this.SkirmishButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SkirmishButton.LabelColor = System.Drawing.Color.Silver;
			this.SkirmishButton.LabelColorHover = System.Drawing.Color.Lime;
			this.SkirmishButton.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F);
			this.SkirmishButton.LabelText = "Skirmish";
			this.SkirmishButton.Location = new System.Drawing.Point(254, 24);
			this.SkirmishButton.Margin = new System.Windows.Forms.Padding(15);
			this.SkirmishButton.Name = "SkirmishButton";
			this.SkirmishButton.Size = new System.Drawing.Size(200, 200);
			this.SkirmishButton.TabIndex = 16;
			this.SkirmishButton.TabStop = false;
			this.SkirmishButton.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.SkirmishButtonGray;
			this.SkirmishButton.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.SkirmishButton;
			this.SkirmishButton.Click += new System.EventHandler(this.SkirmishButton_Click);
			// 
			// SettingsButton
			// 
			this.SettingsButton.BackColor = System.Drawing.Color.Transparent;
			this.SettingsButton.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.ConfigButtonGray;
			this.SettingsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.SettingsButton.BorderColor = System.Drawing.Color.DarkGreen;
			this.SettingsButton.BorderColorHover = System.Drawing.Color.Lime;
			this.SettingsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.SettingsButton.LabelColor = System.Drawing.Color.Silver;
			this.SettingsButton.LabelColorHover = System.Drawing.Color.Lime;
			this.SettingsButton.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F);
			this.SettingsButton.LabelText = "Settings";
			this.SettingsButton.Location = new System.Drawing.Point(484, 24);
			this.SettingsButton.Margin = new System.Windows.Forms.Padding(15);
			this.SettingsButton.Name = "SettingsButton";
			this.SettingsButton.Size = new System.Drawing.Size(200, 200);
			this.SettingsButton.TabIndex = 17;
			this.SettingsButton.TabStop = false;
			this.SettingsButton.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.ConfigButtonGray;
			this.SettingsButton.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.ConfigButton;
			this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
			// 
			// MapEditor1Button
			// 
			this.MapEditor1Button.BackColor = System.Drawing.Color.Transparent;
			this.MapEditor1Button.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.XCCEditorButtonGray;
			this.MapEditor1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.MapEditor1Button.BorderColor = System.Drawing.Color.DarkGreen;
			this.MapEditor1Button.BorderColorHover = System.Drawing.Color.Lime;
			this.MapEditor1Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MapEditor1Button.LabelColor = System.Drawing.Color.Silver;
			this.MapEditor1Button.LabelColorHover = System.Drawing.Color.Lime;
			this.MapEditor1Button.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F);
			this.MapEditor1Button.LabelText = "XCC Editor";
			this.MapEditor1Button.Location = new System.Drawing.Point(24, 254);
			this.MapEditor1Button.Margin = new System.Windows.Forms.Padding(15);
			this.MapEditor1Button.Name = "MapEditor1Button";
			this.MapEditor1Button.Size = new System.Drawing.Size(200, 200);
			this.MapEditor1Button.TabIndex = 18;
			this.MapEditor1Button.TabStop = false;
			this.MapEditor1Button.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.XCCEditorButtonGray;
			this.MapEditor1Button.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.XCCEditorButton;
			this.MapEditor1Button.Click += new System.EventHandler(this.MapEditor1Button_Click);
			// 
			// MapEditor2Button
			// 
			this.MapEditor2Button.BackColor = System.Drawing.Color.Transparent;
			this.MapEditor2Button.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.CCMapEditorButtonGray;
			this.MapEditor2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.MapEditor2Button.BorderColor = System.Drawing.Color.DarkGreen;
			this.MapEditor2Button.BorderColorHover = System.Drawing.Color.Lime;
			this.MapEditor2Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.MapEditor2Button.LabelColor = System.Drawing.Color.Silver;
			this.MapEditor2Button.LabelColorHover = System.Drawing.Color.Lime;
			this.MapEditor2Button.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F);
			this.MapEditor2Button.LabelText = "CCMap Editor";
			this.MapEditor2Button.Location = new System.Drawing.Point(254, 254);
			this.MapEditor2Button.Margin = new System.Windows.Forms.Padding(15);
			this.MapEditor2Button.Name = "MapEditor2Button";
			this.MapEditor2Button.Size = new System.Drawing.Size(200, 200);
			this.MapEditor2Button.TabIndex = 19;
			this.MapEditor2Button.TabStop = false;
			this.MapEditor2Button.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.CCMapEditorButtonGray;
			this.MapEditor2Button.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.CCMapEditorButton;
			this.MapEditor2Button.Click += new System.EventHandler(this.MapEditor2Button_Click);
			// 
			// Exit1Button
			// 
			this.Exit1Button.BackColor = System.Drawing.Color.Transparent;
			this.Exit1Button.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.ExitButtonGray;
			this.Exit1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Exit1Button.BorderColor = System.Drawing.Color.DarkGreen;
			this.Exit1Button.BorderColorHover = System.Drawing.Color.Lime;
			this.Exit1Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Exit1Button.LabelColor = System.Drawing.Color.Silver;
			this.Exit1Button.LabelColorHover = System.Drawing.Color.Lime;
			this.Exit1Button.LabelFont = new System.Drawing.Font("Comic Sans MS", 15.75F);
			this.Exit1Button.LabelText = "Exit";
			this.Exit1Button.Location = new System.Drawing.Point(484, 254);
			this.Exit1Button.Margin = new System.Windows.Forms.Padding(15);
			this.Exit1Button.Name = "Exit1Button";
			this.Exit1Button.Size = new System.Drawing.Size(200, 200);
			this.Exit1Button.TabIndex = 20;
			this.Exit1Button.TabStop = false;
			this.Exit1Button.TBackgroundImage = global::CnC95MPLauncher.Properties.Resources.ExitButtonGray;
			this.Exit1Button.TBackgroundImageHover = global::CnC95MPLauncher.Properties.Resources.ExitButton;
			this.Exit1Button.Click += new System.EventHandler(this.Exit1Button_Click);
			// 
			// LauncherForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::CnC95MPLauncher.Properties.Resources.Background;
			this.ClientSize = new System.Drawing.Size(709, 477);
			this.Controls.Add(this.Exit1Button);
			this.Controls.Add(this.MapEditor2Button);
			this.Controls.Add(this.MapEditor1Button);
			this.Controls.Add(this.SettingsButton);
			this.Controls.Add(this.SkirmishButton);
			this.Controls.Add(this.PlayOnlineButton);
			this.DoubleClickMaximize = false;
			this.IsSizeable = false;
			this.LineBorderColor = System.Drawing.Color.DarkGreen;
			this.LineBorderSize = 5;
			this.Name = "LauncherForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CnC95 Multiplayer Launcher";
			this.Controls.SetChildIndex(this.PlayOnlineButton, 0);
			this.Controls.SetChildIndex(this.ExitButton, 0);
			this.Controls.SetChildIndex(this.WindowStateButton, 0);
			this.Controls.SetChildIndex(this.MinimizeButton, 0);
			this.Controls.SetChildIndex(this.SkirmishButton, 0);
			this.Controls.SetChildIndex(this.SettingsButton, 0);
			this.Controls.SetChildIndex(this.MapEditor1Button, 0);
			this.Controls.SetChildIndex(this.MapEditor2Button, 0);
			this.Controls.SetChildIndex(this.Exit1Button, 0);
			((System.ComponentModel.ISupportInitialize)(this.MinimizeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WindowStateButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ExitButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PlayOnlineButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SkirmishButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SettingsButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MapEditor1Button)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MapEditor2Button)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Exit1Button)).EndInit();
			this.ResumeLayout(false);

		}

		public LauncherForm()
		{
			this.Icon = Properties.Resources.TiberianDawnIcon; //Set the Form Icon
			InitializeComponent();
		}

		private void PlayOnlineButton_Click(object sender, EventArgs e)
		{
			// A failed start shows the exception text with the file name, then the launcher still
			// exits.
			try { Process.Start(Program.path+"cncnet5.exe"); }
			catch (Exception ex) { MessageBox.Show(ex.Message+" cncnet5.exe"); }
			Application.Exit();
		}

		private void SkirmishButton_Click(object sender, EventArgs e)
		{
			// cnc95.exe is used when it exists in Program.path, otherwise cncnet5.exe, with -LAN
			// passed to either.
			try { Process.Start(Program.path+(File.Exists(Program.path+"cnc95.exe") ? "cnc95.exe" : "cncnet5.exe"),"-LAN"); }
			catch (Exception ex) { MessageBox.Show(ex.Message+(File.Exists(Program.path+"cnc95.exe") ? " cnc95.exe" : " cncnet5.exe")); }
			Application.Exit();
		}

		private void SettingsButton_Click(object sender, EventArgs e)
		{
			// No Application.Exit here, so the launcher stays open beside the config tool.
			try { Process.Start(Program.path+"CCConfig.exe"); }
			catch (Exception ex) { MessageBox.Show(ex.Message+" CCConfig.exe"); }
		}

		private void MapEditor1Button_Click(object sender, EventArgs e)
		{
			try { Process.Start(Program.path+"XCC Editor.exe"); }
			catch (Exception ex) { MessageBox.Show(ex.Message+" XCC Editor.exe"); }
			Application.Exit();
		}

		private void MapEditor2Button_Click(object sender, EventArgs e)
		{
			try { Process.Start(Program.path+"ccwmap.exe"); }
			catch (Exception ex) { MessageBox.Show(ex.Message+" ccwmap.exe"); }
			Application.Exit();
		}

		private void Exit1Button_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
	}
}
