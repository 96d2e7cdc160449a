namespace ApplicationTools.Controls.Filters
{
    partial class EntityFilterControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.views_tabControl = new System.Windows.Forms.TabControl();
            this.project_tabPage = new System.Windows.Forms.TabPage();
            this.projectView = new ApplicationTools.Controls.Entities.ProjectView();
            this.projectToolbarButtonControl1 = new ApplicationTools.Controls.Global.ProjectToolbarButtonControl();
            this.layer_tabPage = new System.Windows.Forms.TabPage();
            this.layerView = new ApplicationTools.Controls.Entities.LayerView();
            this.layerToolbarButtonControl1 = new ApplicationTools.Controls.Global.LayerToolbarButtonControl();
            this.system_tabPage = new System.Windows.Forms.TabPage();
            this.sysView = new ApplicationTools.Controls.Entities.SystemView();
            this.systemToolbarButtonControl1 = new ApplicationTools.Controls.Global.SystemToolbarButtonControl();
            this.box_tabPage = new System.Windows.Forms.TabPage();
            this.boxView = new ApplicationTools.Controls.Entities.BoxView();
            this.boxViewToolbarButtonControl1 = new ApplicationTools.Controls.Global.BoxViewToolbarButtonControl();
            this.views_tabControl.SuspendLayout();
            this.project_tabPage.SuspendLayout();
            this.layer_tabPage.SuspendLayout();
            this.system_tabPage.SuspendLayout();
            this.box_tabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // views_tabControl
            // 
            this.views_tabControl.Controls.Add(this.project_tabPage);
            this.views_tabControl.Controls.Add(this.layer_tabPage);
            this.views_tabControl.Controls.Add(this.box_tabPage);
            this.views_tabControl.Controls.Add(this.system_tabPage);
            this.views_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.views_tabControl.Location = new System.Drawing.Point(0, 0);
            this.views_tabControl.Name = "views_tabControl";
            this.views_tabControl.Size = new System.Drawing.Size(189, 449);
            this.views_tabControl.TabIndex = 1;
            this.views_tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.Views_tabControl_TabSelected);
            // 
            // project_tabPage
            // 
            this.project_tabPage.Controls.Add(this.projectView);
            this.project_tabPage.Controls.Add(this.projectToolbarButtonControl1);
            this.project_tabPage.Location = new System.Drawing.Point(1, 30);
            this.project_tabPage.Name = "project_tabPage";
            this.project_tabPage.Padding = new System.Windows.Forms.Padding(3);
            this.project_tabPage.Size = new System.Drawing.Size(187, 418);
            this.project_tabPage.Text = "Project Tree";
            // 
            // projectView
            // 
            this.projectView.AllowDrop = true;
            this.projectView.AllowLabelRefresh = false;
            this.projectView.CheckBoxMode = false;
            this.projectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.projectView.Location = new System.Drawing.Point(3, 3);
            this.projectView.Name = "projectView";
            this.projectView.Size = new System.Drawing.Size(181, 373);
            this.projectView.TabIndex = 1;
            this.projectView.TaskPaneTitle = null;
            // 
            // projectToolbarButtonControl1
            // 
            this.projectToolbarButtonControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.projectToolbarButtonControl1.Location = new System.Drawing.Point(3, 376);
            this.projectToolbarButtonControl1.Name = "projectToolbarButtonControl1";
            this.projectToolbarButtonControl1.Size = new System.Drawing.Size(181, 39);
            this.projectToolbarButtonControl1.TabIndex = 0;
            // 
            // layer_tabPage
            // 
            this.layer_tabPage.Controls.Add(this.layerView);
            this.layer_tabPage.Controls.Add(this.layerToolbarButtonControl1);
            this.layer_tabPage.Location = new System.Drawing.Point(1, 30);
            this.layer_tabPage.Name = "layer_tabPage";
            this.layer_tabPage.Size = new System.Drawing.Size(187, 418);
            this.layer_tabPage.Text = "Layer Tree";
            // 
            // layerView
            // 
            this.layerView.AllowDrop = true;
            this.layerView.AllowLabelRefresh = false;
            this.layerView.CheckBoxMode = false;
            this.layerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerView.Location = new System.Drawing.Point(0, 0);
            this.layerView.Name = "layerView";
            this.layerView.Size = new System.Drawing.Size(187, 385);
            this.layerView.TabIndex = 1;
            this.layerView.TaskPaneTitle = null;
            // 
            // layerToolbarButtonControl1
            // 
            this.layerToolbarButtonControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layerToolbarButtonControl1.Location = new System.Drawing.Point(0, 385);
            this.layerToolbarButtonControl1.Name = "layerToolbarButtonControl1";
            this.layerToolbarButtonControl1.Size = new System.Drawing.Size(187, 33);
            this.layerToolbarButtonControl1.TabIndex = 0;
            // 
            // system_tabPage
            // 
            this.system_tabPage.Controls.Add(this.sysView);
            this.system_tabPage.Controls.Add(this.systemToolbarButtonControl1);
            this.system_tabPage.Location = new System.Drawing.Point(1, 30);
            this.system_tabPage.Name = "system_tabPage";
            this.system_tabPage.Size = new System.Drawing.Size(187, 418);
            this.system_tabPage.Text = "System Tree";
            // 
            // sysView
            // 
            this.sysView.AllowDrop = true;
            this.sysView.AllowLabelRefresh = false;
            this.sysView.CheckBoxMode = false;
            this.sysView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysView.Location = new System.Drawing.Point(0, 0);
            this.sysView.Name = "sysView";
            this.sysView.Size = new System.Drawing.Size(187, 385);
            this.sysView.TabIndex = 1;
            this.sysView.TaskPaneTitle = null;
            // 
            // systemToolbarButtonControl1
            // 
            this.systemToolbarButtonControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.systemToolbarButtonControl1.Location = new System.Drawing.Point(0, 385);
            this.systemToolbarButtonControl1.Name = "systemToolbarButtonControl1";
            this.systemToolbarButtonControl1.Size = new System.Drawing.Size(187, 33);
            this.systemToolbarButtonControl1.TabIndex = 0;
            // 
            // box_tabPage
            // 
            this.box_tabPage.Controls.Add(this.boxView);
            this.box_tabPage.Controls.Add(this.boxViewToolbarButtonControl1);
            this.box_tabPage.Location = new System.Drawing.Point(1, 30);
            this.box_tabPage.Name = "box_tabPage";
            this.box_tabPage.Size = new System.Drawing.Size(187, 418);
            this.box_tabPage.Text = "Boxer Tree";
            // 
            // boxView
            // 
            this.boxView.AllowDrop = true;
            this.boxView.AllowLabelRefresh = false;
            this.boxView.CheckBoxMode = false;
            this.boxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.boxView.Location = new System.Drawing.Point(0, 0);
            this.boxView.Name = "boxView";
            this.boxView.Size = new System.Drawing.Size(187, 385);
            this.boxView.TabIndex = 1;
            this.boxView.TaskPaneTitle = null;
            // 
            // boxViewToolbarButtonControl1
            // 
            this.boxViewToolbarButtonControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.boxViewToolbarButtonControl1.Location = new System.Drawing.Point(0, 385);
            this.boxViewToolbarButtonControl1.Name = "boxViewToolbarButtonControl1";
            this.boxViewToolbarButtonControl1.Size = new System.Drawing.Size(187, 33);
            this.boxViewToolbarButtonControl1.TabIndex = 2;
            // 
            // EntityFilterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.views_tabControl);
            this.MaximumSize = new System.Drawing.Size(189, 0);
            this.Name = "EntityFilterControl";
            this.Size = new System.Drawing.Size(189, 449);
            this.views_tabControl.ResumeLayout(false);
            this.project_tabPage.ResumeLayout(false);
            this.layer_tabPage.ResumeLayout(false);
            this.system_tabPage.ResumeLayout(false);
            this.box_tabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl views_tabControl;
        private System.Windows.Forms.TabPage project_tabPage;
        private Global.ProjectToolbarButtonControl projectToolbarButtonControl1;
        private System.Windows.Forms.TabPage layer_tabPage;
        private Global.LayerToolbarButtonControl layerToolbarButtonControl1;
        private System.Windows.Forms.TabPage system_tabPage;
        private Global.SystemToolbarButtonControl systemToolbarButtonControl1;
        private Entities.ProjectView projectView;
        private Entities.LayerView layerView;
        private Entities.SystemView sysView;
        private System.Windows.Forms.TabPage box_tabPage;
        private Entities.BoxView boxView;
        private Global.BoxViewToolbarButtonControl boxViewToolbarButtonControl1;
    }
}
