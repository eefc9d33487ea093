/*
 * Deletes numbered resources and projects that share a name prefix. Each button handler reads a
 * prefix, a start number, an end number and a digit count. It builds each candidate name as the
 * prefix plus Helper.GetDigits of the number, then looks that name up in data fetched once from
 * Helper.resource or Helper.project. Matching UIDs are collected into a Guid array. Resources are
 * then checked out and deleted, while projects are passed to QueueDeleteProjects under a fresh job
 * GUID. Both handlers disable their button and show a wait cursor until a finally block restores
 * them.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using DataPopulation.wsResource;
using DataPopulation.wsProject;

namespace DataPopulation
{
	//##########################################################################
	//#                              CleanupDlg                                #
	//##########################################################################

	/// <summary>
	/// Dialog that removes numbered resources and projects.
	/// </summary>
	public class CleanupDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-created controls. The Res text boxes feed btnRemoveResources_Click and the Proj
		/// text boxes feed btnRemoveProjects_Click; each group holds a prefix, a start number, an
		/// end number and a digit count.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btnRemoveResources;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtDeleteResDigits;
		private System.Windows.Forms.TextBox txtDeleteResPrefix;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtDeleteResEnd;
		private System.Windows.Forms.TextBox txtDeleteResStart;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button btnRemoveProjects;
		private System.Windows.Forms.TextBox txtDeleteProjStart;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.TextBox txtDeleteProjDigits;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.TextBox txtDeleteProjEnd;
		private System.Windows.Forms.TextBox txtDeleteProjPrefix;
		private System.Windows.Forms.Label label40;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		//##########################################################################
		//#                              CleanupDlg                                #
		//##########################################################################

		public CleanupDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		//*************************************************************************
		//*                              OnRemoveResources                        *
		//*************************************************************************

		private void btnRemoveResources_Click(object sender, System.EventArgs e)
		{
			// This outer try exists so the finally block re-enables the button and resets the
			// cursor, including after the early return when nothing matches.
			try
			{
				string					filter;
				ResourceDataSet			ds;
				int						startResNum;
				int						endResNum;
				string					resName;
				ArrayList				resList;
				int						i;
				DataView				dv;
				ResourceDataSet.ResourcesRow	r;
				Guid[]					resUids;

				try
				{
				this.Cursor = Cursors.WaitCursor;
					btnRemoveResources.Enabled = false;

                //Get the resources matching the prefix
                filter = Helper.GetResourceFilter(txtDeleteResPrefix.Text);
                // Resources are read once, filtered by prefix through Helper, and every later name
                // lookup runs locally against this DataSet rather than calling the service for
                // each number.
                ds = Helper.resource.ReadResources(filter, false);
					
				// Non-numeric text throws a FormatException here, which the catch below shows as a
				// message. If start exceeds end, the loop runs zero times and the no-match message
				// appears.
				startResNum = Convert.ToInt32(txtDeleteResStart.Text);
				endResNum = Convert.ToInt32(txtDeleteResEnd.Text);

				//Get the resource-uids in an array
				resList = new ArrayList();
				// With the defaults (prefix Res, numbers 1 to 10, 5 digits) this tries ten names,
				// each Res followed by GetDigits(i, 5); numbers with no matching resource are
				// skipped.
				for(i=startResNum; i<=endResNum; i++)
				{
						resName = txtDeleteResPrefix.Text + 
							Helper.GetDigits(i, Convert.ToInt32(txtDeleteResDigits.Text));
						dv = new DataView(ds.Resources);
						// Single quotes are doubled so a quote inside the name does not end the
						// filter's string literal. If several rows share the name, only the first
						// is used.
						dv.RowFilter = ds.Resources.RES_NAMEColumn + " = '" + resName.Replace("'", "''") + "'";

						if(dv.Count==0)
							continue;

						r = (ResourceDataSet.ResourcesRow)dv[0].Row;
						resList.Add(r.RES_UID);
						// A message box appears for every resource found, so a wide range means
						// one dialog per match before deletion starts.
						MessageBox.Show("Added resource " + r.RES_NAME + ".");
					}
					
				if(resList.Count==0)
				{
					MessageBox.Show("No matching resources were found.");
					return;
				}

					resUids = new Guid[resList.Count];
					for(i=0; i<resList.Count; i++)
						resUids[i] = (Guid)resList[i];

					//check resources out
					try
					{
						// A check-out failure is only reported, and execution still goes on to the
						// delete attempt.
						Helper.resource.CheckOutResources(resUids);
					}
					catch(Exception ex)
					{
						MessageBox.Show("CheckOutResources failed. "  + ex.Message);
					}
					
					//delete resources
					try
					{
						Helper.resource.DeleteResources(resUids, "Deleted by Data Population Tool");
						MessageBox.Show(resList.Count + " matching resources were removed.");
					}
					catch(Exception ex)
					{
						MessageBox.Show("DeleteResources failed. " + ex.Message);
						// After a failed delete the same UIDs are checked back in; if this call
						// throws, the outer catch shows its message.
						Helper.resource.CheckInResources(resUids, true);
					}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			}
			finally
			{
				btnRemoveResources.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}


		//*************************************************************************
		//*                              OnRemoveProjects                         *
		//*************************************************************************

		private void btnRemoveProjects_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProjectDataSet			ds;
				int						startProjNum;
				int						endProjNum;
				string					projName;
				ArrayList				projList;
				int						i;
				DataView				dv;
				ProjectDataSet.ProjectRow	r;
				Guid[]					projUids;
				Guid					jobGuid;

				try
				{
				this.Cursor = Cursors.WaitCursor;
					btnRemoveProjects.Enabled = false;

					//read everything
					ds = Helper.project.ReadProjectStatus(Guid.Empty,
						DataStoreEnum.WorkingStore, "", 0);
					// A null DataSet ends the handler after a message, and the finally block still
					// restores the button and cursor.
					if(ds==null)
					{
						MessageBox.Show("ReadProjectStatus failed during Remove.");
						return;
					}

					startProjNum = Convert.ToInt32(txtDeleteProjStart.Text);
					endProjNum = Convert.ToInt32(txtDeleteProjEnd.Text);

					//get guids in an array
					projList = new ArrayList();
					for(i=startProjNum; i<=endProjNum; i++)
					{
						projName = txtDeleteProjPrefix.Text + 
							Helper.GetDigits(i, Convert.ToInt32(txtDeleteProjDigits.Text));
						dv = new DataView(ds.Project);
						// Same quote escaping and first-match rule as the resource lookup.
						dv.RowFilter = ds.Project.PROJ_NAMEColumn + " = '" + projName.Replace("'", "''") + "'";
		
						if(dv.Count==0)
							continue;

						r = (ProjectDataSet.ProjectRow)dv[0].Row;
						projList.Add(r.PROJ_UID);
					}
					
					if(projList.Count==0)
					{
						MessageBox.Show("No matching projects were found.");
						return;
					}

					projUids = new Guid[projList.Count];
					for(i=0; i<projList.Count; i++)
						projUids[i] = (Guid)projList[i];

					//delete projects
					try
					{
						// Each removal gets a new job GUID, and the success message reports how
						// many UIDs were passed to the queue call.
						jobGuid = Guid.NewGuid();
						Helper.project.QueueDeleteProjects(jobGuid, false, projUids, true);
						MessageBox.Show(projList.Count + " matching projects were removed.");
					}
					catch(Exception ex)
					{
						MessageBox.Show("QueueDeleteProjects failed. " + ex.Message);
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			finally
			{
				btnRemoveProjects.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not on the finalizer
			// path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.btnRemoveResources = new System.Windows.Forms.Button();
			this.label27 = new System.Windows.Forms.Label();
			this.txtDeleteResDigits = new System.Windows.Forms.TextBox();
			this.txtDeleteResPrefix = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.txtDeleteResEnd = new System.Windows.Forms.TextBox();
			this.txtDeleteResStart = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.btnRemoveProjects = new System.Windows.Forms.Button();
			this.txtDeleteProjStart = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txtDeleteProjDigits = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.txtDeleteProjEnd = new System.Windows.Forms.TextBox();
			this.txtDeleteProjPrefix = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.btnRemoveResources);
			this.groupBox6.Controls.Add(this.label27);
			this.groupBox6.Controls.Add(this.txtDeleteResDigits);
			this.groupBox6.Controls.Add(this.txtDeleteResPrefix);
			this.groupBox6.Controls.Add(this.label28);
			this.groupBox6.Controls.Add(this.label30);
			this.groupBox6.Controls.Add(this.txtDeleteResEnd);
			this.groupBox6.Controls.Add(this.txtDeleteResStart);
			this.groupBox6.Controls.Add(this.label32);
			this.groupBox6.Location = new System.Drawing.Point(12, 12);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(346, 152);
			this.groupBox6.TabIndex = 62;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Remove Resources";
			// 
			// btnRemoveResources
			// 
			this.btnRemoveResources.Location = new System.Drawing.Point(8, 117);
			this.btnRemoveResources.Name = "btnRemoveResources";
			this.btnRemoveResources.Size = new System.Drawing.Size(112, 23);
			this.btnRemoveResources.TabIndex = 60;
			this.btnRemoveResources.Text = "Remove Resources";
			this.btnRemoveResources.UseVisualStyleBackColor = true;
			this.btnRemoveResources.Click += new System.EventHandler(this.btnRemoveResources_Click);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(5, 16);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(113, 13);
			this.label27.TabIndex = 39;
			this.label27.Tag = "Res";
			this.label27.Text = "Resource Name Prefix";
			// 
			// txtDeleteResDigits
			// 
			this.txtDeleteResDigits.Location = new System.Drawing.Point(124, 91);
			this.txtDeleteResDigits.Name = "txtDeleteResDigits";
			this.txtDeleteResDigits.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteResDigits.TabIndex = 59;
			this.txtDeleteResDigits.Text = "5";
			// 
			// txtDeleteResPrefix
			// 
			this.txtDeleteResPrefix.Location = new System.Drawing.Point(124, 13);
			this.txtDeleteResPrefix.Name = "txtDeleteResPrefix";
			this.txtDeleteResPrefix.Size = new System.Drawing.Size(200, 20);
			this.txtDeleteResPrefix.TabIndex = 0;
			this.txtDeleteResPrefix.Text = "Res";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(5, 94);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(85, 13);
			this.label28.TabIndex = 58;
			this.label28.Text = "Number of Digits";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(5, 42);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(83, 13);
			this.label30.TabIndex = 54;
			this.label30.Text = "Starting Number";
			// 
			// txtDeleteResEnd
			// 
			this.txtDeleteResEnd.Location = new System.Drawing.Point(124, 65);
			this.txtDeleteResEnd.Name = "txtDeleteResEnd";
			this.txtDeleteResEnd.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteResEnd.TabIndex = 57;
			this.txtDeleteResEnd.Text = "10";
			// 
			// txtDeleteResStart
			// 
			this.txtDeleteResStart.AcceptsReturn = true;
			this.txtDeleteResStart.Location = new System.Drawing.Point(124, 39);
			this.txtDeleteResStart.Name = "txtDeleteResStart";
			this.txtDeleteResStart.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteResStart.TabIndex = 55;
			this.txtDeleteResStart.Text = "1";
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(5, 68);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(80, 13);
			this.label32.TabIndex = 56;
			this.label32.Text = "Ending Number";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.btnRemoveProjects);
			this.groupBox7.Controls.Add(this.txtDeleteProjStart);
			this.groupBox7.Controls.Add(this.label33);
			this.groupBox7.Controls.Add(this.txtDeleteProjDigits);
			this.groupBox7.Controls.Add(this.label38);
			this.groupBox7.Controls.Add(this.label39);
			this.groupBox7.Controls.Add(this.txtDeleteProjEnd);
			this.groupBox7.Controls.Add(this.txtDeleteProjPrefix);
			this.groupBox7.Controls.Add(this.label40);
			this.groupBox7.Location = new System.Drawing.Point(12, 170);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(346, 152);
			this.groupBox7.TabIndex = 63;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Remove Projects";
			// 
			// btnRemoveProjects
			// 
			this.btnRemoveProjects.Location = new System.Drawing.Point(10, 117);
			this.btnRemoveProjects.Name = "btnRemoveProjects";
			this.btnRemoveProjects.Size = new System.Drawing.Size(112, 23);
			this.btnRemoveProjects.TabIndex = 61;
			this.btnRemoveProjects.Text = "Remove Projects";
			this.btnRemoveProjects.UseVisualStyleBackColor = true;
			this.btnRemoveProjects.Click += new System.EventHandler(this.btnRemoveProjects_Click);
			// 
			// txtDeleteProjStart
			// 
			this.txtDeleteProjStart.Location = new System.Drawing.Point(122, 39);
			this.txtDeleteProjStart.Name = "txtDeleteProjStart";
			this.txtDeleteProjStart.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteProjStart.TabIndex = 19;
			this.txtDeleteProjStart.Text = "1";
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(7, 42);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(83, 13);
			this.label33.TabIndex = 18;
			this.label33.Text = "Starting Number";
			// 
			// txtDeleteProjDigits
			// 
			this.txtDeleteProjDigits.Location = new System.Drawing.Point(122, 91);
			this.txtDeleteProjDigits.Name = "txtDeleteProjDigits";
			this.txtDeleteProjDigits.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteProjDigits.TabIndex = 11;
			this.txtDeleteProjDigits.Text = "5";
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.Location = new System.Drawing.Point(7, 94);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(85, 13);
			this.label38.TabIndex = 10;
			this.label38.Text = "Number of Digits";
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(7, 68);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(80, 13);
			this.label39.TabIndex = 4;
			this.label39.Text = "Ending Number";
			// 
			// txtDeleteProjEnd
			// 
			this.txtDeleteProjEnd.Location = new System.Drawing.Point(122, 65);
			this.txtDeleteProjEnd.Name = "txtDeleteProjEnd";
			this.txtDeleteProjEnd.Size = new System.Drawing.Size(100, 20);
			this.txtDeleteProjEnd.TabIndex = 3;
			this.txtDeleteProjEnd.Text = "10";
			// 
			// txtDeleteProjPrefix
			// 
			this.txtDeleteProjPrefix.Location = new System.Drawing.Point(122, 13);
			this.txtDeleteProjPrefix.Name = "txtDeleteProjPrefix";
			this.txtDeleteProjPrefix.Size = new System.Drawing.Size(210, 20);
			this.txtDeleteProjPrefix.TabIndex = 6;
			this.txtDeleteProjPrefix.Text = "Proj";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(7, 16);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(100, 13);
			this.label40.TabIndex = 9;
			this.label40.Text = "Project Name Prefix";
			// 
			// CleanupDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(376, 336);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "CleanupDlg";
			this.Text = "Cleanup";
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
