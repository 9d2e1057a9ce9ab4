/*
 * Imports a keyword list from a text or spreadsheet file, fetches Baidu result pages for each
 * keyword on a worker thread, and shows each keyword's rank for a typed domain in a virtual
 * SuperGrid on a borderless window. The shared state is klist, a two-column table of keyword and
 * stat. The import routines replace it, the worker marks its rows done through stat, the timer
 * counts progress from it, and the grid's LoadVirtualRow handler reads it by row index. Rankings
 * live in baidu.maxsj, keyed by keyword, which the parsers fill and getone queries. Both are kept
 * under mydate, with main.bin for the list and nr1.bin for rankings: they are reloaded at startup
 * and written on stop and on close. A set of buttons hidden at load uploads and polls tasks
 * through the centers class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using httpclass;
using System.Text.RegularExpressions;
using httpclass.model;

namespace baidusearch
{
    /// <summary>
    /// The form draws its own title bar and uses the class drop shadow, so it sets FormBorderStyle
    /// to None. The panel and picture-box handlers below stand in for dragging, minimizing and
    /// closing.
    /// </summary>
    public class lsmain : Form
    {
        /// <summary>
        /// Called once at load with GCL_STYLE to write back the class style that GetClassLong
        /// returned, with the shadow bit added.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetClassLong", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "GetClassLong", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        /// <summary>
        /// Class style bit that gives every window of the window class a drop shadow.
        /// </summary>
        private const int CS_DROPSHADOW = 0x20000;
        /// <summary>
        /// Index that selects the class style word in GetClassLong and SetClassLong.
        /// </summary>
        private const int GCL_STYLE = (-26);

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// pc2 selects mobile mode and pc1 desktop mode. The worker, the ranking view and the
        /// export each read pc2.Checked at the moment they run, so switching mid-run changes later
        /// rows.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX pc2;
        private DevComponents.DotNetBar.Controls.CheckBoxX pc1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Filled with five labels at load. Its text must equal one of the case labels in
        /// buttonX2_Click and pages_SelectedIndexChanged, or pnage and telpage keep their previous
        /// values.
        /// </summary>
        private DevComponents.DotNetBar.Controls.ComboBoxEx pages;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonX3;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.Controls.CheckBoxX ben2;
        private DevComponents.DotNetBar.Controls.CheckBoxX ben1;
        private DevComponents.DotNetBar.Controls.CheckBoxX jingjia;
        /// <summary>
        /// When checked, the desktop worker fetches with the "ald" variant and parses the page
        /// directly with get_zrpm2015, skipping getbaidu_cjpm.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX alading;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Single status line written by the import thread, the progress timer, the task upload and
        /// the task poller, so the last writer wins.
        /// </summary>
        private System.Windows.Forms.Label label9;
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl supergrid;
        /// <summary>
        /// Ticks every 800 ms once a query starts and rewrites label9 with the progress count.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.ButtonX buttonX5;
        private DevComponents.DotNetBar.ButtonX buttonx4;
        private DevComponents.DotNetBar.ButtonX buttonX6;
        /// <summary>
        /// Domain or URL whose rank is looked up per keyword, both in the ranking view and in the
        /// CSV export.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private System.Windows.Forms.Label label10;
        private DevComponents.DotNetBar.ButtonX buttonX7;
        private DevComponents.DotNetBar.ButtonX buttonX8;
        private DevComponents.DotNetBar.ButtonX buttonX9;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabel1;

        /// <summary>
        /// Disposing components also disposes timer1, because the designer created the timer with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. panelEx1 is docked at the top as the title bar and carries the drag
        /// handlers. panelEx3 fills the remaining space and holds the grid, the buttons and
        /// panelEx2, which sits at its origin as the left settings column. panelEx4 is docked at
        /// the bottom. Both buttonX6 and buttonX5 are wired to buttonX5_Click. Layout is suspended
        /// while the controls are built and is resumed in child-to-parent order at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lsmain));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.alading = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.jingjia = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label5 = new System.Windows.Forms.Label();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.ben2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.ben1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pc2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pc1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label4 = new System.Windows.Forms.Label();
            this.pages = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX9 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX8 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX7 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX6 = new DevComponents.DotNetBar.ButtonX();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label10 = new System.Windows.Forms.Label();
            this.buttonX5 = new DevComponents.DotNetBar.ButtonX();
            this.buttonx4 = new DevComponents.DotNetBar.ButtonX();
            this.label9 = new System.Windows.Forms.Label();
            this.supergrid = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.label3 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.pictureBox2);
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(850, 41);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(133)))), ((int)(((byte)(198)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(133)))), ((int)(((byte)(198)))));
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.panelEx1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseMove);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(14, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "关键词批量查询工具v1.0";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(796, 11);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(11, 11);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(827, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(11, 11);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Controls.Add(this.linkLabel1);
            this.panelEx2.Controls.Add(this.labelX5);
            this.panelEx2.Controls.Add(this.labelX4);
            this.panelEx2.Controls.Add(this.labelX2);
            this.panelEx2.Controls.Add(this.alading);
            this.panelEx2.Controls.Add(this.jingjia);
            this.panelEx2.Controls.Add(this.label5);
            this.panelEx2.Controls.Add(this.labelX1);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Controls.Add(this.buttonX2);
            this.panelEx2.Controls.Add(this.ben2);
            this.panelEx2.Controls.Add(this.ben1);
            this.panelEx2.Controls.Add(this.label7);
            this.panelEx2.Controls.Add(this.label6);
            this.panelEx2.Controls.Add(this.pc2);
            this.panelEx2.Controls.Add(this.pc1);
            this.panelEx2.Controls.Add(this.label4);
            this.panelEx2.Controls.Add(this.pages);
            this.panelEx2.Controls.Add(this.buttonX1);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(250, 539);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(223)))));
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            this.panelEx2.Click += new System.EventHandler(this.panelEx2_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(12, 71);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(185, 12);
            this.linkLabel1.TabIndex = 22;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "支持TXT,XLS,XLSX格式，查看模板";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelX5
            // 
            this.labelX5.AutoSize = true;
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(193)))));
            this.labelX5.Location = new System.Drawing.Point(-14, 407);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(278, 16);
            this.labelX5.TabIndex = 22;
            this.labelX5.Text = "－－－－－－－－－－－－－－－－－－－－－－－－";
            // 
            // labelX4
            // 
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(193)))));
            this.labelX4.Location = new System.Drawing.Point(-14, 311);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(278, 16);
            this.labelX4.TabIndex = 21;
            this.labelX4.Text = "－－－－－－－－－－－－－－－－－－－－－－－－";
            // 
            // labelX2
            // 
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(193)))));
            this.labelX2.Location = new System.Drawing.Point(-14, 240);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(278, 16);
            this.labelX2.TabIndex = 20;
            this.labelX2.Text = "－－－－－－－－－－－－－－－－－－－－－－－－";
            // 
            // alading
            // 
            this.alading.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.alading.Location = new System.Drawing.Point(17, 193);
            this.alading.Name = "alading";
            this.alading.Size = new System.Drawing.Size(230, 20);
            this.alading.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.alading.TabIndex = 10;
            this.alading.Text = "识别百度阿拉丁等非自然排名特型";
            // 
            // jingjia
            // 
            this.jingjia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.jingjia.Location = new System.Drawing.Point(17, 213);
            this.jingjia.Name = "jingjia";
            this.jingjia.Size = new System.Drawing.Size(230, 22);
            this.jingjia.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.jingjia.TabIndex = 11;
            this.jingjia.Text = "识别百度竞价排名（仅PC端）";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 171);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 5;
            this.label5.Text = "特殊要求";
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(193)))));
            this.labelX1.Location = new System.Drawing.Point(0, 151);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(278, 16);
            this.labelX1.TabIndex = 19;
            this.labelX1.Text = "－－－－－－－－－－－－－－－－－－－－－－－－";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(193)))));
            this.labelX3.Location = new System.Drawing.Point(-2, 87);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(278, 16);
            this.labelX3.TabIndex = 18;
            this.labelX3.Text = "－－－－－－－－－－－－－－－－－－－－－－－－";
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(14, 447);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(211, 32);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX2.TabIndex = 14;
            this.buttonX2.Text = "开始查询";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // ben2
            // 
            this.ben2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ben2.Location = new System.Drawing.Point(14, 377);
            this.ben2.Name = "ben2";
            this.ben2.Size = new System.Drawing.Size(236, 24);
            this.ben2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ben2.TabIndex = 13;
            this.ben2.Text = "云端节点（暂未开放）";
            this.ben2.CheckedChanged += new System.EventHandler(this.ben2_CheckedChanged);
            // 
            // ben1
            // 
            this.ben1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ben1.Location = new System.Drawing.Point(14, 351);
            this.ben1.Name = "ben1";
            this.ben1.Size = new System.Drawing.Size(264, 20);
            this.ben1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ben1.TabIndex = 12;
            this.ben1.Text = "本地节点（默认本机，稍后开放多机）";
            this.ben1.CheckedChanged += new System.EventHandler(this.ben1_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 330);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 9;
            this.label7.Text = "查询方式";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 259);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "查询页数";
            // 
            // pc2
            // 
            this.pc2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pc2.Location = new System.Drawing.Point(116, 121);
            this.pc2.Name = "pc2";
            this.pc2.Size = new System.Drawing.Size(86, 27);
            this.pc2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pc2.TabIndex = 7;
            this.pc2.Text = "百度-WAP";
            this.pc2.CheckedChanged += new System.EventHandler(this.pc2_CheckedChanged);
            // 
            // pc1
            // 
            this.pc1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pc1.Location = new System.Drawing.Point(16, 121);
            this.pc1.Name = "pc1";
            this.pc1.Size = new System.Drawing.Size(86, 27);
            this.pc1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pc1.TabIndex = 6;
            this.pc1.Text = "百度-PC";
            this.pc1.CheckedChanged += new System.EventHandler(this.pc1_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "搜索引擎选择";
            // 
            // pages
            // 
            this.pages.DisplayMember = "Text";
            this.pages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.pages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pages.FormattingEnabled = true;
            this.pages.ItemHeight = 15;
            this.pages.Location = new System.Drawing.Point(17, 284);
            this.pages.Name = "pages";
            this.pages.Size = new System.Drawing.Size(99, 21);
            this.pages.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pages.TabIndex = 1;
            this.pages.SelectedIndexChanged += new System.EventHandler(this.pages_SelectedIndexChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(14, 20);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(118, 35);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX1.TabIndex = 0;
            this.buttonX1.Text = "批量导入关键词";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(734, 21);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(94, 24);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX3.TabIndex = 15;
            this.buttonX3.Text = "导出数据";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.panelEx2);
            this.panelEx3.Controls.Add(this.buttonX9);
            this.panelEx3.Controls.Add(this.buttonX8);
            this.panelEx3.Controls.Add(this.buttonX7);
            this.panelEx3.Controls.Add(this.buttonX6);
            this.panelEx3.Controls.Add(this.textBoxX1);
            this.panelEx3.Controls.Add(this.label10);
            this.panelEx3.Controls.Add(this.buttonX5);
            this.panelEx3.Controls.Add(this.buttonX3);
            this.panelEx3.Controls.Add(this.buttonx4);
            this.panelEx3.Controls.Add(this.label9);
            this.panelEx3.Controls.Add(this.supergrid);
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx3.Location = new System.Drawing.Point(0, 41);
            this.panelEx3.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(850, 539);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(223)))));
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 2;
            this.panelEx3.Click += new System.EventHandler(this.panelEx3_Click);
            // 
            // buttonX9
            // 
            this.buttonX9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX9.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX9.Location = new System.Drawing.Point(362, 330);
            this.buttonX9.Name = "buttonX9";
            this.buttonX9.Size = new System.Drawing.Size(85, 32);
            this.buttonX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX9.TabIndex = 21;
            this.buttonX9.Text = "任务数据";
            this.buttonX9.Click += new System.EventHandler(this.buttonX9_Click);
            // 
            // buttonX8
            // 
            this.buttonX8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX8.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX8.Location = new System.Drawing.Point(544, 330);
            this.buttonX8.Name = "buttonX8";
            this.buttonX8.Size = new System.Drawing.Size(85, 32);
            this.buttonX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX8.TabIndex = 20;
            this.buttonX8.Text = "测试任务名";
            this.buttonX8.Click += new System.EventHandler(this.buttonX8_Click);
            // 
            // buttonX7
            // 
            this.buttonX7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX7.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX7.Location = new System.Drawing.Point(453, 330);
            this.buttonX7.Name = "buttonX7";
            this.buttonX7.Size = new System.Drawing.Size(85, 32);
            this.buttonX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX7.TabIndex = 19;
            this.buttonX7.Text = "接收任务";
            this.buttonX7.Click += new System.EventHandler(this.buttonX7_Click);
            // 
            // buttonX6
            // 
            this.buttonX6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX6.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX6.Location = new System.Drawing.Point(634, 21);
            this.buttonX6.Name = "buttonX6";
            this.buttonX6.Size = new System.Drawing.Size(94, 24);
            this.buttonX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX6.TabIndex = 18;
            this.buttonX6.Text = "查询";
            this.buttonX6.Click += new System.EventHandler(this.buttonX5_Click);
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Border.PaddingLeft = 4;
            this.textBoxX1.Border.PaddingTop = 4;
            this.textBoxX1.Location = new System.Drawing.Point(362, 20);
            this.textBoxX1.Multiline = true;
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.PreventEnterBeep = true;
            this.textBoxX1.Size = new System.Drawing.Size(250, 25);
            this.textBoxX1.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(269, 26);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 16;
            this.label10.Text = "查询域名/URL";
            // 
            // buttonX5
            // 
            this.buttonX5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX5.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX5.Location = new System.Drawing.Point(729, 445);
            this.buttonX5.Name = "buttonX5";
            this.buttonX5.Size = new System.Drawing.Size(85, 32);
            this.buttonX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX5.TabIndex = 3;
            this.buttonX5.Text = "显示查询结果";
            this.buttonX5.Click += new System.EventHandler(this.buttonX5_Click);
            // 
            // buttonx4
            // 
            this.buttonx4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonx4.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonx4.Location = new System.Drawing.Point(634, 445);
            this.buttonx4.Name = "buttonx4";
            this.buttonx4.Size = new System.Drawing.Size(85, 32);
            this.buttonx4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonx4.TabIndex = 2;
            this.buttonx4.Text = "显示关键词";
            this.buttonx4.Click += new System.EventHandler(this.buttonx4_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F);
            this.label9.Location = new System.Drawing.Point(265, 450);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(227, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "查询进度 当前词 共220个 正在查询第1个";
            // 
            // supergrid
            // 
            this.supergrid.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.supergrid.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.supergrid.Location = new System.Drawing.Point(266, 63);
            this.supergrid.Name = "supergrid";
            this.supergrid.Size = new System.Drawing.Size(570, 370);
            this.supergrid.TabIndex = 0;
            this.supergrid.Text = "superGridControl1";
            this.supergrid.LoadVirtualRow += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs>(this.SuperGridControl1LoadVirtualRow);
            this.supergrid.Click += new System.EventHandler(this.supergrid_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx4.Controls.Add(this.label3);
            this.panelEx4.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx4.Location = new System.Drawing.Point(0, 550);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(850, 30);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(215)))), ((int)(((byte)(223)))));
            this.panelEx4.Style.ForeColor.Color = System.Drawing.SystemColors.ControlDarkDark;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 22;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label3.Location = new System.Drawing.Point(518, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(320, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "本软件BUG反馈，合理需求免费开发，QQ群:100000000";
            // 
            // lsmain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 580);
            this.Controls.Add(this.panelEx4);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "lsmain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "lsmain";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.lsmain_FormClosed);
            this.Load += new System.EventHandler(this.lsmain_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx3.PerformLayout();
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Owns timer1, so Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Keys seen during the current import, used to drop duplicate keywords.
        /// </summary>
        private HashSet<string> keys = new HashSet<string>();
        /// <summary>
        /// Number of mobile result pages fetched per keyword, looped from page 0 in start. It is
        /// set only when a query starts.
        /// </summary>
        public int telpage = 3;
        /// <summary>
        /// Sent as the rn parameter in download, so "30" asks for 30 results on a single desktop
        /// page.
        /// </summary>
        public string pnage = "10";
        public string str_ci = "0";
        public string cookie = "";

        public string user_agent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/31.0.1610.13 Safari/537.36";
        /// <summary>
        /// Replaced wholesale by getfiles, myket, getdaoru and getheaders, while rows are updated
        /// in place by the worker. Any code holding a reference to the old table no longer sees the
        /// grid's data.
        /// </summary>
        public DataTable klist = new DataTable();
        /// <summary>
        /// An empty value means list view; "stat" means ranking view in
        /// SuperGridControl1LoadVirtualRow.
        /// </summary>
        public string style = "";
        int maxcount = 10;
        int zxs = 0;
        /// <summary>
        /// Offset of the mouse press inside the title panel. Form1_MouseMove subtracts it from the
        /// screen cursor position.
        /// </summary>
        private Point mPoint = new Point();
        /// <summary>
        /// Contents of pei.txt. When it is non-empty, get_zrpm2015 resolves results that contain it
        /// through their redirect link.
        /// </summary>
        public string pei = "";
        /// <summary>
        /// Only builds the controls. Anything that needs the window handle or the saved files waits
        /// for lsmain_Load.
        /// </summary>
        public lsmain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Records where inside the title panel the press happened. The panel sits at the form's
        /// origin, so panel and form coordinates match.
        /// </summary>
        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            mPoint.X = e.X;
            mPoint.Y = e.Y;
        }

        /// <summary>
        /// Drags the borderless form: a press at (30,10) with the cursor now at (500,300) places
        /// the form at (470,290).
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button drag moves the window, so hovering with no button pressed does
            // nothing.
            if (e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates, which is also the coordinate space of
                // Location for a top-level form.
                Point myPosition = MousePosition;

                myPosition.Offset(-mPoint.X, -mPoint.Y);

                this.Location = myPosition;
            }
        }

        /// <summary>
        /// Close raises FormClosed, and that handler saves main.bin and nr1.bin.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Builds the two-column list view matching klist's keyword and stat columns, after leaving
        /// virtual mode and dropping any bound data.
        /// </summary>
        private void getheader1()
        {
            // Any failure while rebuilding the columns is shown in a message box instead of
            // propagating to the caller.
            try
            {
                #region  
                // Unbinding and leaving virtual mode comes first. Every caller switches virtual
                // mode back on and sets VirtualRowCount after this method returns.
                supergrid.PrimaryGrid.DataSource = null;
                supergrid.PrimaryGrid.VirtualMode = false;
                if (supergrid.PrimaryGrid.Rows.Count > 0)
                {
                    supergrid.PrimaryGrid.Rows.Clear();
                }
                if (supergrid.PrimaryGrid.Columns.Count > 0)
                {
                    supergrid.PrimaryGrid.Columns.Clear();

                }

                DevComponents.DotNetBar.SuperGrid.GridColumn col1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                DevComponents.DotNetBar.SuperGrid.GridColumn col2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();


                col1.DataPropertyName = "keyword";
                col1.HeaderText = "关键词";
                col1.Name = "Column1";


                col2.DataPropertyName = "stat";
                // Matches the "无" marker that CeateTabletj gives every new klist row.
                col2.DefaultNewRowCellValue = "无";
                col2.HeaderText = "状态";

                col2.Name = "Column2";

                // Add order fixes the cell indexes: cell 0 shows keyword and cell 1 shows stat,
                // the same positions as klist's columns, which LoadVirtualRow copies by index.
                supergrid.PrimaryGrid.Columns.Add(col1);
                supergrid.PrimaryGrid.Columns.Add(col2);
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the five-column ranking view in cell order: keyword, link, desktop rank, mobile
        /// rank, promotion. VirtualRowCount is zeroed first so no cached row is painted against the
        /// old columns.
        /// </summary>
        private void getheader2()
        {
            #region  
            // Unlike getheader1, this does not touch DataSource or VirtualMode. buttonX5_Click
            // turns virtual mode on after the columns are built.
            supergrid.PrimaryGrid.VirtualRowCount = 0;
            supergrid.Focus();
            if (supergrid.PrimaryGrid.Columns.Count > 0)
            {
                supergrid.PrimaryGrid.Columns.Clear();

            }

            // Cells are addressed by add position, not by column name. The five columns therefore
            // become cells 0 to 4 even though no col4 exists.
            DevComponents.DotNetBar.SuperGrid.GridColumn col1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn col2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn col3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn col5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn col6 = new DevComponents.DotNetBar.SuperGrid.GridColumn();


            col1.DataPropertyName = "keyword";
            col1.HeaderText = "关键词";
            col1.Name = "Column1";


            col2.DataPropertyName = "lianjie";
            col2.DefaultNewRowCellValue = "无";
            col2.HeaderText = "链接";

            col2.Name = "Column2";
            col3.DataPropertyName = "lianjie";
            col3.DefaultNewRowCellValue = "无";
            col3.HeaderText = "百度pc";

            col3.Name = "Column3";

            col5.DataPropertyName = "lianjie";
            col5.DefaultNewRowCellValue = "无";
            col5.HeaderText = "百度移动";

            col5.Name = "Column5";

            col6.DataPropertyName = "lianjie";
            col6.DefaultNewRowCellValue = "无";
            col6.HeaderText = "百度推广";

            col6.Name = "Column6";

            // LoadVirtualRow relies on this order: 0 keyword, 1 url, 2 desktop rank, 3 mobile
            // rank, 4 promotion.
            supergrid.PrimaryGrid.Columns.Add(col1);
            supergrid.PrimaryGrid.Columns.Add(col2);
            supergrid.PrimaryGrid.Columns.Add(col3);
            supergrid.PrimaryGrid.Columns.Add(col5);
            supergrid.PrimaryGrid.Columns.Add(col6);
            #endregion
        }


        /// <summary>
        /// Builds one column per table column and appends the index to each name, for example
        /// "keyword0", so column names stay unique.
        /// </summary>
        private void getheaders(DataTable table)
        {
            // Virtual mode is off while the columns are replaced and back on before the row count
            // is set, the same order the other views use.
            supergrid.PrimaryGrid.VirtualMode = false;
            supergrid.PrimaryGrid.DataSource = null;
            if (supergrid.PrimaryGrid.Columns.Count > 0)
            {
                supergrid.PrimaryGrid.Columns.Clear();
            }
            // The given table becomes klist, so the worker, the timer and the save routines work
            // on it from here on.
            klist = table;
            DevComponents.DotNetBar.SuperGrid.GridColumn[] columns = new DevComponents.DotNetBar.SuperGrid.GridColumn[table.Columns.Count];
            try
            {
                for (int x = 0; x < table.Columns.Count; x++)
                {
                    columns[x] = new DevComponents.DotNetBar.SuperGrid.GridColumn();
                    columns[x].DataPropertyName = table.Columns[x].ColumnName;
                    columns[x].HeaderText = table.Columns[x].ColumnName;
                    columns[x].Name = table.Columns[x].ColumnName + x.ToString();
                    supergrid.PrimaryGrid.Columns.Add(columns[x]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // VirtualRowCount is set only after virtual mode is on, so the grid asks
            // LoadVirtualRow for the new table's rows.
            supergrid.PrimaryGrid.VirtualMode = true;

            System.Threading.Thread.Sleep(10);
            supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
            supergrid.Focus();

        }



        /// <summary>
        /// The import button stays disabled until the import thread re-enables it. A cancelled
        /// dialog re-enables it here at once.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            // Filter order puts .xlsx first. Index 1 of the dialog's FilterIndex therefore
            // defaults to Excel 2007 files.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = "c:\\"; openFileDialog1.Filter = "excel 2007 (*.xlsx)|*.xlsx|excel 2003 |*.xls|文本文件|*.txt";
            this.buttonX1.Enabled = false;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Returns to list view so the rows loaded during import fill the two columns built
                // by getheader1.
                style = "";
                // Dropping the virtual rows keeps the grid from asking for rows of a table that
                // the import thread is about to replace.
                if (supergrid.PrimaryGrid.VirtualRowCount > 0)
                {
                    supergrid.PrimaryGrid.VirtualRowCount = 0;
                    supergrid.Focus();
                }



                // The two-column layout is built on the UI thread before the import thread starts.
                getheader1();

                // A foreground thread, since IsBackground is false, so closing the window does not
                // end the process until the import and the main.bin write finish.
                new Thread(delegate ()
                {
                    // The reader is chosen by whether ".txt" appears anywhere in the chosen path;
                    // every other path goes to the spreadsheet reader.
                    if (openFileDialog1.FileName.Contains(".txt"))
                    {
                        getfiles(openFileDialog1.FileName);
                    }
                    else
                    {
                        myket(openFileDialog1.FileName);
                    }

                    // When the spreadsheet reader returns null, klist is unchanged and the
                    // previous list is written back to main.bin as it was.
                    StringBuilder aaa = new StringBuilder();
                    foreach (DataRow rw in klist.Rows)
                    {
                        // main.bin holds one "keyword TAB stat" line per row. getdaoru accepts
                        // only two-field lines, so a keyword containing a tab is lost on reload.
                        aaa.AppendLine(rw["keyword"].ToString() + "\t" + rw["stat"].ToString());

                    }
                    // mydate exists because lsmain_Load creates it. UTF-8 matches how getdaoru
                    // reads the file back.
                    File.WriteAllText(Application.StartupPath + "\\mydate\\main.bin", aaa.ToString(), Encoding.UTF8);


                    // label9 belongs to the UI thread, so the count is posted through Invoke.
                    this.Invoke(new Action(() =>
                    {
                        label9.Text = "导入" + klist.Rows.Count.ToString() + "个关键词";
                    }));
                }) { Priority = ThreadPriority.Highest, IsBackground = false }.Start();
            }
            else
            {
                this.buttonX1.Enabled = true;
            }
        }


        /// <summary>
        /// Imports the first spreadsheet column. Rankings are cleared here so none from a previous
        /// list attach to the new one.
        /// </summary>
        public void myket(string path)
        {
            try
            {
                // A null table means nothing could be read. The early return leaves klist, maxsj
                // and keys exactly as they were.
                myexcel = NPOIHelp.readfile(path);
                if (myexcel == null)
                {
                    this.Invoke(new Action(() => buttonX1.Enabled = true));
                    return;
                }
                klist = null;
                klist = suntjtable();
                // Clearing here drops every stored ranking, including those of keywords that
                // reappear in the new sheet.
                baidu.maxsj.Clear();
                // keys is emptied so duplicates are only detected within this one import.
                keys.Clear();
                // Only column 0 of each sheet row is read. An empty first cell becomes one empty
                // keyword, because its first "" key is new; this path has no blank-line check.
                for (int i = 0; i < myexcel.Rows.Count; i++)
                {
                    // Duplicates are detected after single quotes are removed, so "a'b" and "ab"
                    // count as the same keyword.
                    if (keys.Add(myexcel.Rows[i][0].ToString().Replace("'", "")))
                    {
                        CeateTabletj(myexcel.Rows[i][0].ToString().Replace("'", ""), "");
                    }
                }
                supergrid.PrimaryGrid.VirtualMode = true;
                this.Invoke(new Action(() =>
                {
                    // Posting the count through Invoke makes the grid request the new rows on the
                    // UI thread.
                    supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
                    supergrid.Focus();
                    buttonX1.Enabled = true;
                }));
            }
            catch (Exception ex1)
            {
                // An exception after klist was replaced leaves it holding the rows added so far,
                // and those rows are what the import thread then writes to main.bin.
                this.Invoke(new Action(() =>
                {
                    buttonX1.Enabled = true;
                    MessageBox.Show("在试一次" + ex1.ToString());
                }));
            }
        }





        /// <summary>
        /// Column order is part of the contract. Column 0 is keyword and column 1 is stat;
        /// CeateTabletj's ItemArray, the worker loop and both save routines index by that position.
        /// </summary>
        DataTable suntjtable()
        {//创建一个表格

            // Returns an empty table with no rows. Each import builds a fresh one, and old rows
            // are never reused.
            DataTable table = new DataTable("tcb");
            // statColumn is created first, but the AddRange order below decides the positions:
            // keyword at 0 and stat at 1.
            DataColumn statColumn = new DataColumn("stat", typeof(string));
            DataColumn keywordColumn = new DataColumn("keyword", typeof(string));

            table.Columns.AddRange(new DataColumn[] { keywordColumn, statColumn });
            table.PrimaryKey = new DataColumn[] { table.Columns["col4"] };
            return table;
        }


        /// <summary>
        /// Fills one virtual row on demand from klist by row index. In list view (style "") grid
        /// column i mirrors klist column i, so the grid needs at least as many columns as klist.
        /// </summary>
        private void SuperGridControl1LoadVirtualRow(object sender, DevComponents.DotNetBar.SuperGrid.GridVirtualRowEventArgs e)
        {

            // With virtual mode on, the grid calls this whenever it needs a row, and row.Index
            // equals the klist row index.
            GridRow row = e.GridRow;
            int index = row.Index;
            // Holds the keyword, which is the lookup key into maxsj.
            string s11 = "";
            if (style == "")
            {
                // Each value is turned into a string, so a null cell shows as an empty string.
                for (int i = 0; i < klist.Columns.Count; i++)
                    (row.Cells[i]).Value = klist.Rows[index][klist.Columns[i].ColumnName].ToString();
            }
            else
            {
                // Ranking view. It writes up to cell 4, which exists only because getheader2 adds
                // five columns. The rank for the domain typed in textBoxX1 is looked up with mode
                // 2 for mobile and 0 for desktop.
                s11 = klist.Rows[index][klist.Columns[0].ColumnName].ToString();
                (row.Cells[0]).Value = klist.Rows[index][klist.Columns[0].ColumnName].ToString();


                // A keyword with no stored entry gets "无" and "无排名" in every ranking cell.
                if (baidu.maxsj.ContainsKey(klist.Rows[index][klist.Columns[0].ColumnName].ToString()))
                {
                    httpclass.paimingmodel paimingzb;


                    if (pc2.Checked)
                    {
                        // getone is passed the mode and the typed domain and returns one
                        // paimingmodel. Its url fills the link cell and its pm fills the mobile
                        // cell, while the desktop cell shows "无".
                        paimingzb = baidu.maxsj[s11].getone(2, textBoxX1.Text);
                        (row.Cells[1]).Value = paimingzb.url;
                        (row.Cells[2]).Value = "无";
                        (row.Cells[3]).Value = paimingzb.pm;

                    }
                    else
                    {
                        // Desktop mode fills only cells 1 and 2 and leaves cells 3 and 4 at
                        // whatever the grid holds for them.
                        paimingzb = baidu.maxsj[s11].getone(0, textBoxX1.Text);
                        (row.Cells[1]).Value = paimingzb.url;
                        (row.Cells[2]).Value = paimingzb.pm;
                    }

                }
                else
                {
                    (row.Cells[1]).Value = "无";
                    (row.Cells[2]).Value = "无排名";
                    (row.Cells[3]).Value = "无排名";
                    (row.Cells[4]).Value = "无排名";
                }
            }


        }


        /// <summary>
        /// Last table returned by the spreadsheet reader. It is kept after the import finishes.
        /// </summary>
        public DataTable myexcel;
        /// <summary>
        /// Current worker thread. buttonX2_Click replaces it on each start and aborts it on stop.
        /// </summary>
        public Thread tx;

        /// <summary>
        /// New rows start with stat "无", which marks them for the worker. The progress timer also
        /// counts only rows past that value.
        /// </summary>
        void CeateTabletj(string showword , string url = "")
        {//向表格内增加信息
            // Must run after suntjtable has set klist, because NewRow takes its schema from klist.
            DataRow newrow = klist.NewRow();
            // ItemArray is positional, so this relies on keyword being column 0 and stat column 1.
            newrow.ItemArray = new object[] { showword, "无" };
            klist.Rows.Add(newrow);
        }
        /// <summary>
        /// Imports one keyword per line of a text file in the system ANSI code page. Unlike the
        /// spreadsheet path, existing rankings in maxsj are kept.
        /// </summary>
        public void getfiles(string path)
        {
            // A file that cannot be read puts the old list back.
            DataTable oldlist = klist;
            // oldlist keeps the previous table for the catch. keys, however, is already cleared at
            // that point.
            try
            {

                klist = null;
                klist = suntjtable();
                keys.Clear();
                // ReadLines reads lazily, so a read error partway through the file also lands in
                // the catch and restores the previous list.
                foreach (string line in File.ReadLines(path, Encoding.Default))
                {
                    // Duplicates are checked after trimming, so " a" and "a" store "a" once. The
                    // first blank line is recorded as a key and then skipped, which also skips
                    // later blank lines.
                    if (keys.Add(line.Replace("'", "").Trim()))
                    {

                        if (line.Trim() == "") continue;


                        // The stored keyword is trimmed and has single quotes removed, the same
                        // form as its dedupe key.
                        CeateTabletj(line.Replace("'", "").Trim(), "");

                    }
                }
                // Virtual mode is switched on here, and the row count is then posted to the UI
                // thread.
                supergrid.PrimaryGrid.VirtualMode = true;
                this.Invoke(new Action(() =>
                {
                    supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
                    supergrid.Focus();
                    buttonX1.Enabled = true;
                }));
            }
            catch (Exception ex1)
            {
                klist = oldlist;
                this.Invoke(new Action(() =>
                {
                    buttonX1.Enabled = true;
                    MessageBox.Show("在试一次" + ex1.ToString());
                }));
            }
        }

        /// <summary>
        /// The SelectedIndex of 2 fires pages_SelectedIndexChanged, which turns the initial pnage
        /// of "10" into "30" to match telpage's initial 3.
        /// </summary>
        private void lsmain_Load(object sender, EventArgs e)
        {

            // The designer's sample progress text is cleared so nothing shows before a query.
            label9.Text = "";
            // The three task buttons are hidden, so their handlers run only if they are made
            // visible again.
            buttonX9.Visible = false;
            buttonX7.Visible = false;
            buttonX8.Visible = false;

            // Checking pc1 fires pc1_CheckedChanged, which unchecks pc2, so the worker starts in
            // desktop mode.
            pc1.Checked = true;

            // Row headers show grid indexes shifted by one, so the first keyword is numbered 1.
            supergrid.PrimaryGrid.RowHeaderIndexOffset = 1;
            supergrid.PrimaryGrid.RowHeaderWidth = 30;
            supergrid.PrimaryGrid.ShowRowGridIndex = true;
            // pei stays empty when the file is missing, which turns off the redirect lookup in
            // get_zrpm2015.
            if (File.Exists(Application.StartupPath + "\\pei.txt"))
            {
                pei = File.ReadAllText(Application.StartupPath + "\\pei.txt");
            }
            // Both save routines and the import thread write into mydate without checking that it
            // exists, so it is created here first.
            if (!Directory.Exists(Application.StartupPath + "\\mydate"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\mydate");
            }
            MinimizeBox = true;
            // Adds the drop-shadow bit to the window class style. A borderless form otherwise has
            // no shadow, and the change affects every window created from this class.
            SetClassLong(Handle, GCL_STYLE, GetClassLong(Handle, GCL_STYLE) | CS_DROPSHADOW);//本句话是关键。 
            // The timer starts disabled. buttonX2_Click enables it when a query starts.
            timer1.Enabled = false;
            timer1.Interval = 800;
            // Index 2 is "前三页". The SelectedIndex assignment below fires the change handler and
            // sets pnage to "30".
            pages.Items.Add("只首页");
            pages.Items.Add("前二页");
            pages.Items.Add("前三页");
            pages.Items.Add("前四页");
            pages.Items.Add("前五页");
            pages.SelectedIndex = 2;
            // ben1_CheckedChanged then clears ben2.
            ben1.Checked = true;
            // Runs on a background thread so a large saved list does not block the first paint.
            new Thread(new ThreadStart(getdaoru)) { IsBackground = true }.Start();
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Restores the keyword list from main.bin, then the rankings, on a background thread. Only
        /// the grid work is marshalled to the UI thread.
        /// </summary>
        void getdaoru()
        {
            // Reset before any rows appear, so the restored list loads in list view.
            style = "";
            // On first run there is no saved list. klist stays the empty table from its
            // initializer, and the grid keeps its designer state.
            if (!File.Exists(Application.StartupPath + "\\mydate\\main.bin"))
            {
                return;
            }
            string source_qb = File.ReadAllText(Application.StartupPath + "\\mydate\\main.bin", Encoding.UTF8);
            // Splitting on CR and LF separately leaves an empty entry between them. That entry
            // splits into one field and is skipped.
            string[] lssuo = source_qb.Split("\r\n".ToCharArray());

            // Rows are added on this background thread, before the grid is told about them.
            klist = null;
            klist = suntjtable();
            foreach (string aa in lssuo)
            {
                string[] jjj = aa.Split('\t');
                // Keeps only keyword/stat pairs, so a line that is blank or holds an extra tab is
                // ignored.
                if (jjj.Length == 2)
                {
                    DataRow newrow = klist.NewRow();
                    // The stat is restored as saved, so rows already marked done are skipped by
                    // the next run and only "无" rows are fetched again.
                    newrow.ItemArray = new object[] { jjj[0], jjj[1] };
                    klist.Rows.Add(newrow);
                }

            }

            // Rankings load after the list, so once the grid is shown both the keywords and their
            // ranks are in place.
            getdateall();


            this.Invoke(new Action(() =>
            {
                // getheader1 clears virtual mode and rows, so the virtual settings must follow it,
                // as they do here.
                getheader1();
                supergrid.PrimaryGrid.VirtualMode = true;
                supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
                supergrid.Focus();

            }));

        }

        /// <summary>
        /// Progress counts rows whose stat is no longer "无"; 220 rows with 15 done reads "共220个
        /// 正在查询第15个".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Either guard clears the label instead of showing a count of zero.
            if (klist == null)
            {
                label9.Text = "";
                return;
            }

            else if (klist.Rows.Count == 0)
            {
                label9.Text = "";
                return;
            }


            label9.Text = "查询进度 当前词 共" + klist.Rows.Count.ToString() + "个 正在查询第" + (klist.Select("stat<>'无'").Length).ToString() + "个";

        }

        /// <summary>
        /// Keeps the two engine boxes exclusive. Both can still end up unchecked, and the worker
        /// then runs in desktop mode.
        /// </summary>
        private void pc1_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking the other box fires its handler, but that handler acts only when its own
            // box becomes checked, so the calls never recurse.
            if (pc1.Checked)
            {
                pc2.Checked = false;
            }
        }

        private void pc2_CheckedChanged(object sender, EventArgs e)
        {
            if (pc2.Checked)
            {
                pc1.Checked = false;
            }
        }

        /// <summary>
        /// Keeps the two node boxes exclusive in the same way.
        /// </summary>
        private void ben1_CheckedChanged(object sender, EventArgs e)
        {
            if (ben1.Checked)
            {
                ben2.Checked = false;
            }
        }

        private void ben2_CheckedChanged(object sender, EventArgs e)
        {
            if (ben2.Checked)
            {
                ben1.Checked = false;
            }
        }

        /// <summary>
        /// Ranking view needs a domain to look up. The columns are rebuilt before style changes, so
        /// rows load into five cells.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {
            // Both the "查询" and "显示查询结果" buttons route here.
            if (textBoxX1.Text.Length == 0)
            {
                MessageBox.Show("请输入网址");
                textBoxX1.Focus();
            }
            else
            {
                getheader2();

                style = "stat";
                supergrid.PrimaryGrid.VirtualMode = true;
                // Each row is then filled on demand by LoadVirtualRow's ranking branch for the
                // current textBoxX1 text.
                supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
                supergrid.Focus();
            }
        }

        /// <summary>
        /// Returns to the two-column list view with the same klist rows.
        /// </summary>
        private void buttonx4_Click(object sender, EventArgs e)
        {
            getheader1();

            style = "";
            supergrid.PrimaryGrid.VirtualMode = true;
            supergrid.PrimaryGrid.VirtualRowCount = klist.Rows.Count;
            supergrid.Focus();
        }

        /// <summary>
        /// Rebuilds baidu.maxsj from nr1.bin. Only lines with exactly five fields are kept. A
        /// non-numeric style or wz field throws from int.Parse, and nothing here catches it.
        /// </summary>
        void getdateall()
        {
            // A missing file returns before the Clear below, so the rankings already in memory are
            // kept.
            if (!File.Exists(Application.StartupPath + "\\mydate\\nr1.bin"))
            {
                return;
            }

            string source_qb = File.ReadAllText(Application.StartupPath + "\\mydate\\nr1.bin", Encoding.UTF8);
            // Splitting on the two characters separately turns each CRLF into an empty entry.
            // Those entries fail the field-count check and are skipped.
            string[] lssuo = source_qb.Split("\r\n".ToCharArray());
            // When the file exists, every entry in memory is replaced by what the file holds.
            httpclass.baidu.maxsj.Clear();
            foreach (string aa in lssuo)
            {
                string[] jjj = aa.Split('\t');
                if (jjj.Length == 5)
                {

                    // Field order matches saveneirong's writer: 0 keyword, 1 pm, 2 style, 3 url, 4
                    // wz.
                    httpclass.paimingmodel cc1 = new httpclass.paimingmodel();
                    cc1.pm = jjj[1];
                    cc1.style = int.Parse(jjj[2]);
                    cc1.url = jjj[3];
                    // An empty url is loaded as "nonono", so a reloaded entry never carries an
                    // empty address.
                    if (cc1.url == "")
                    {
                        cc1.url = "nonono";
                    }
                    cc1.wz = int.Parse(jjj[4]);
                    // Lines are grouped by keyword in file order. Two lines starting with "abc"
                    // give one cinei whose tiaoshu holds both entries, the first line's entry
                    // first.
                    if (!httpclass.baidu.maxsj.ContainsKey(jjj[0]))
                    {
                        httpclass.cinei tempcc = new httpclass.cinei();
                        tempcc.tiaoshu.Add(cc1);
                        httpclass.baidu.maxsj.Add(jjj[0], tempcc);
                    }
                    else
                    {
                        httpclass.baidu.maxsj[jjj[0]].tiaoshu.Add(cc1);
                    }

                }
            }





        }


        /// <summary>
        /// Writes nr1.bin as one tab-separated line per ranking entry: keyword, pm, style, url, wz.
        /// main.bin is written first so both files describe the same list.
        /// </summary>
        void saveneirong()
        {
            // main.bin is rewritten from klist first, so both files describe the same list.
            savezc();

            StringBuilder aaa = new StringBuilder();
            for (int i = 0; i < klist.Rows.Count; i++)
            {
                // Only the first 1000 keywords of klist have their rankings written. Later
                // keywords come back without rankings after a restart, and maxsj keys not present
                // in klist are dropped.
                if (i < 1000)
                    if (httpclass.baidu.maxsj.ContainsKey(klist.Rows[i][0].ToString()))
                    {

                        for (int j = 0; j < httpclass.baidu.maxsj[klist.Rows[i][0].ToString()].tiaoshu.Count; j++)
                        {
                            // A pm or url that contains a tab or line break changes the field
                            // count, and getdateall drops that line on reload.
                            aaa.Append(klist.Rows[i][0].ToString() + "\t" + httpclass.baidu.maxsj[klist.Rows[i][0].ToString()].tiaoshu[j].pm + "\t");
                            aaa.Append(httpclass.baidu.maxsj[klist.Rows[i][0].ToString()].tiaoshu[j].style.ToString() + "\t");
                            aaa.Append(httpclass.baidu.maxsj[klist.Rows[i][0].ToString()].tiaoshu[j].url + "\t");
                            aaa.Append(httpclass.baidu.maxsj[klist.Rows[i][0].ToString()].tiaoshu[j].wz.ToString() + "\r\n");
                        }
                    }
            }
            // The file is overwritten in full. An empty klist, or one with no stored rankings,
            // leaves nr1.bin empty.
            File.WriteAllText(Application.StartupPath + "\\mydate\\nr1.bin", aaa.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Same line format as the import thread writes. AppendLine ends each line with CRLF on
        /// Windows, which getdaoru's split handles.
        /// </summary>
        void savezc()
        {
            StringBuilder aaa = new StringBuilder();
            foreach (DataRow rw in klist.Rows)
            {
                aaa.AppendLine(rw["keyword"].ToString() + "\t" + rw["stat"].ToString());

            }
            File.WriteAllText(Application.StartupPath + "\\mydate\\main.bin", aaa.ToString(), Encoding.UTF8);
        }

        private void panelEx2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keywords are cut into batches of 1000 and each batch into queues of at most 5. For
        /// example, 2003 keywords give batches of 1000, 1000 and 3, and queue counts of 200, 200
        /// and 1.
        /// </summary>
        private void mission_send()
        {
            // 12 is the same id later set as task.applicationId and passed to init elsewhere in
            // this form.
            centers center = new centers();
            center.init(12);

            // Only column 0, the keyword, is sent. Stat values are ignored, so rows already done
            // are uploaded too.
            ArrayList tempkeys = new ArrayList();
            foreach (DataRow rw in klist.Rows)
            {
                tempkeys.Add(rw[0].ToString());
            }
            TaskModel task = new TaskModel();
            task.taskType = 1;
            task.applicationId = 12; task.executeAddress = "北京";
            // The task runs from today until five days from now, both written as yyyy-MM-dd.
            task.executeLiveEnd = DateTime.Now.AddDays(5).ToString("yyyy-MM-dd");
            task.executeLiveStart = DateTime.Now.ToString("yyyy-MM-dd");
            task.filterIp = "127.0.0.1,127.0.0.2";
            task.sessionId = centers.user_state.sessionId;
            task.uploadTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            task.userId = centers.user_state.userId;
            task.customDatasStr = "";
            // The name combines the user id and today's date, so every upload on the same day
            // carries the same name.
            task.taskName = "chakeyword_" + centers.user_state.userId + "_" + DateTime.Now.ToString("yyyy-MM-dd");
            List<TaskQueues> listmission = new List<TaskQueues>();
            string tempstr = "";

            ArrayList testarray = new ArrayList();

            int count1 = tempkeys.Count;

            List<ArrayList> maxlist = new List<ArrayList>();
            // A batch closes at 1000 keywords or at the last keyword. An empty klist gives no
            // batches, so nothing is sent.
            for (int i = 0; i < count1; i++)
            {
                testarray.Add(tempkeys[i]);
                if (testarray.Count == 1000 || i == count1 - 1)
                {
                    maxlist.Add(testarray);
                    testarray = new ArrayList();
                }

            }

            // testarray is already a fresh empty list here. Clearing it leaves the queue grouping
            // starting from zero.
            testarray.Clear();
            int misson_count = 0;

            // One upload per batch. The same TaskModel is reused, and only its taskQueues list is
            // replaced each time.
            foreach (ArrayList kkey in maxlist)
            {
                misson_count++;
                listmission = new List<TaskQueues>();
                for (int i = 0; i < kkey.Count; i++)
                {

                    testarray.Add(kkey[i]);
                    //最大5
                    if (testarray.Count == 5 || i == kkey.Count - 1)
                    {

                        TaskQueues queue = new TaskQueues();
                        queue.executeCount = 1;
                        queue.executeHours = DateTime.Now.Hour;
                        queue.executePercentage = 0.5;
                        // Each queue carries up to five keywords joined with commas and then
                        // encoded by gl_Encode; for example, five keywords become "a,b,c,d,e"
                        // before encoding.
                        queue.customDatasStr = centers.gl_Encode(string.Join(",", testarray.ToArray(typeof(string)) as string[]));
                        queue.executeDate = DateTime.Now.ToString("yyyy-MM-dd");
                        listmission.Add(queue);
                        testarray = new ArrayList();

                    }
                }
                task.taskQueues = listmission;
                tempstr = centers.gl_ObjectToJson(task);
                // Overwritten on every batch, so after the loop the file holds only the last
                // batch's JSON.
                File.WriteAllText("c:\\json.txt", tempstr, Encoding.UTF8);
                tempstr = center.sendrw(tempstr);
                // Appending "___" keeps the reply a non-null string for the Contains checks, even
                // when sendrw returns null.
                tempstr += "___";
                // Invoke blocks until the delegate has run, so misson_count and tempstr read
                // inside it are the values for this batch.
                this.Invoke(new Action(delegate ()
                {
                    string total = "   共" + maxlist.Count.ToString() + "个任务";
                    // The checks run in this order, so a reply containing both "1" and "3" counts
                    // as success.
                    if (tempstr.Contains("1"))
                    {
                        label9.Text = "第" + misson_count.ToString() + "个任务上传成功" + total;
                    }
                    else if (tempstr.Contains("3"))
                    {
                        label9.Text = "没积分";
                        buttonX2.Enabled = true;
                    }
                    else if (tempstr.Contains("2"))
                    {
                        label9.Text = "登陆身份失效！";
                        buttonX2.Enabled = true;
                    }
                    else
                    {
                        label9.Text = "第" + misson_count.ToString() + "个任务上传失败" + total;
                    }

                }));
            }



            // Runs after every batch has been tried, whatever the replies were, and then
            // re-enables the start button.
            this.Invoke(new Action(delegate ()
            {
                buttonX2.Enabled = true;
                MessageBox.Show("ok");
            }));
        }




        /// <summary>
        /// Maps the page choice to pnage (results per request) and telpage (pages fetched in mobile
        /// mode), for example "前三页" gives 30 and 3. The same button then starts or stops the
        /// worker.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            // Also sets telpage, which pages_SelectedIndexChanged leaves alone.
            switch (pages.Text)
            {

                case "只首页":
                    pnage = "10";
                    telpage = 1;
                    break;
                case "前二页":
                    pnage = "20";
                    telpage = 2;
                    break;
                case "前三页":
                    telpage = 3;
                    pnage = "30";
                    break;
                case "前四页":
                    telpage = 4;
                    pnage = "40";
                    break;
                case "前五页":
                    telpage = 5;
                    pnage = "50";
                    break;

            }

            // The button text serves as the run flag. A worker that finishes on its own leaves the
            // text at "停止查询", so the next click takes the stop path and saves.
            if (tx == null || buttonX2.Text == "开始查询")
            {
                // Each start creates a new background thread running start. The old tx reference
                // is simply replaced.
                tx = new Thread(start);
                tx.IsBackground = true;
                tx.Start();
                timer1.Enabled = true;
                timer1.Start();

                buttonX2.Text = "停止查询";
            }
            else
            {
                // Stopping saves both files before the worker is aborted, so every ranking stored
                // so far is kept.
                saveneirong();
                // Any exception from Abort is swallowed by the empty catch, and the button text is
                // reset either way.
                try
                {
                    tx.Abort();
                    timer1.Enabled = true;
                    timer1.Stop();
                }
                catch
                {
                }
                buttonX2.Text = "开始查询";
            }
        }
        void conlink()
        {
            centers center = new centers();
            center.init(12);
            ArrayList tempkeys = new ArrayList();
            StringBuilder sbstr = new StringBuilder();

            foreach (DataRow rw in klist.Rows)
            {
                sbstr.Append(rw[0].ToString() + ",");
                tempkeys.Add(rw[0].ToString());

            }
            sbstr.Remove(sbstr.Length - 1, 1);
            // getrw's reply and the getstrrw result derived from it are each shown in a message
            // box.
            string chuli = center.getrw();
            MessageBox.Show(chuli);
            chuli = center.getstrrw(chuli);
            MessageBox.Show(chuli);
        }

        /// <summary>
        /// Worker loop. It only touches rows whose stat is still "无", so a stopped run resumes
        /// where it left off.
        /// </summary>
        void start()
        {
            string result = "";
            string data = "";

            // Rows are updated in place. Their stat change is what timer1_Tick counts and what the
            // next run skips.
            foreach (DataRow rw1 in klist.Rows)
            {
                if (rw1[1].ToString() == "无")
                {
                    // Mobile mode fetches telpage pages per keyword and always marks the row done,
                    // even when every page failed.
                    if (pc2.Checked)
                    {
                        // i is the page index, from 0 to telpage - 1, passed both to the download
                        // and to the parser.
                        for (int i = 0; i < telpage; i++)
                        {

                            data = baidu.download_baidu3g(rw1[0].ToString() , i);
                            // The same 2600-character threshold as desktop mode. A short page is
                            // skipped without any retry.
                            if (data == null || data.Length <= 2600)
                            {
                                //失败
                            }
                            else
                            {

                                baidu.getmbaidu_pm(data, rw1[0].ToString(), i);
                                // The 100 ms pause follows only pages that were parsed.
                                Thread.Sleep(100);
                            }

                        }
                        rw1[1] = "已经执行";
                        continue;
                    }




                    // "ald" makes download add tn=baidulocal to the request.
                    if (alading.Checked)
                    { data = download(rw1[0].ToString(), "ald"); }
                    else
                    { data = download(rw1[0].ToString(), ""); }



                    // A desktop page of 2600 characters or fewer counts as a failed fetch. The row
                    // keeps "无" so the next run retries it.
                    if (data == null || data.Length <= 2600)
                    {
                        continue;
                    }
                    else
                    {

                        // The row is marked done before parsing, so a parser exception still
                        // leaves it marked.
                        rw1[1] = "已经执行";
                        Thread.Sleep(100);
                        // get_zrpm2015 adds straight into maxsj[keyword], so the entry has to
                        // exist before any parser runs.
                        if (!baidu.maxsj.ContainsKey(rw1[0].ToString()))
                        {
                            httpclass.cinei tempcc = new httpclass.cinei();
                            baidu.maxsj.Add(rw1[0].ToString(), tempcc);
                        }

                        if (pc2.Checked)
                        {
                            baidu.getmbaidu_pm(data, rw1[0].ToString(), 0);
                        }
                        else
                        {
                            if (alading.Checked)
                            {

                                get_zrpm2015(data, rw1[0].ToString());

                            }
                            else
                            {
                                // result is passed by ref and checked after the call. Any value
                                // other than "AAAAA!" triggers a fresh fetch and a natural-ranking
                                // parse of that page.
                                result = "customer.example";
                                // The parser is passed the keyword and the page and may rewrite
                                // result through the ref argument.
                                baidu.getbaidu_cjpm(data, rw1[0].ToString(), ref result);
                                if (result != "AAAAA!")
                                {
                                    // 300 ms pause before the second request for the same keyword.
                                    Thread.Sleep(300);

                                    data = download(rw1[0].ToString(), "");

                                    // A failed second fetch puts the row back to "无" for the next run.
                                    if (data == null)
                                        rw1[1] = "无";
                                    else
                                        get_zrpm2015(data, rw1[0].ToString());
                                }
                            }

                        }

                    }



                }
            }
            // Shown from the worker thread once every row has been visited, including when some
            // rows were skipped.
            MessageBox.Show("完成 ");
        }

        /// <summary>
        /// Returns the first match, or an empty string when there is none. Singleline lets "."
        /// cross line breaks.
        /// </summary>
        public static string zhengze(string html, string biaodashi)
        {
            // A new Regex is built on every call, and the pattern is used exactly as given.
            Regex jjj = new Regex(biaodashi, RegexOptions.Singleline);
            MatchCollection Collection = jjj.Matches(html);
            string result1 = "";
            foreach (Match aa in Collection)
            {
                result1 = aa.Value;
                break;
            }
            return result1;
        }

        /// <summary>
        /// Collects the InnerText of every descendant in depth-first pre-order.
        /// </summary>
        void GetChild(HtmlNode node, ref ArrayList lx)
        {
            // Recursion depth equals the nesting depth of the node. A text node adds its own text,
            // then its empty child list ends the walk.
            if (node != null)
            {
                HtmlNodeCollection hh = node.ChildNodes;
                foreach (HtmlNode node2 in hh)
                {

                    lx.Add(node2.InnerText);
                    GetChild(node2, ref lx);
                }

            }

        }
        /// <summary>
        /// Parses a desktop results page into natural ranking entries under maxsj[keyword]. The
        /// caller must have created that entry first, because every add here indexes it directly.
        /// Each matched div yields at most one entry, whose pm is "自然" plus the div id and whose wz
        /// is the id; for id 7 that is "自然7" and 7.
        /// </summary>
        void get_zrpm2015(string htmls, string keyword)
        {
            // Removes CRLF pairs before the body is cut out. Script, style and entity stripping is
            // then done on the body alone, so markup outside it cannot match the div query.
            string sz = Regex.Replace(htmls, "\r\n", string.Empty);
            // When the page has no body element this yields an empty string, SelectNodes returns
            // null, and nothing is added.
            sz = zhengze(sz, "<body.*?>.*?</body>");
            sz = Regex.Replace(sz, "<style.*?</style>", "", RegexOptions.Singleline);
            sz = Regex.Replace(sz, "<script.*?</script>", "", RegexOptions.Singleline);
            // Removes named entities such as "&nbsp;" of 2 to 6 letters or digits, leaving their
            // surrounding text joined.
            sz = Regex.Replace(sz, "&[A-Za-z0-9]{2,6};", "", RegexOptions.Singleline);
            HtmlDocument hml1 = new HtmlDocument();
            hml1.LoadHtml(sz);
            // XPath compares @id as a number, so only divs whose id is numeric and at most 50 are
            // selected. Non-numeric ids compare false and never reach int.Parse below.
            HtmlNodeCollection pathlist = hml1.DocumentNode.SelectNodes("//div[@id<=50]");
            ArrayList lx = new ArrayList();
            winhttp win3 = new winhttp();
            string urlreturnstr = "";
            int pm = 0;
            string text = "";
            // HtmlAgilityPack returns null, not an empty collection, when no node matches.
            if (pathlist != null)
            {
                foreach (HtmlNode nn in pathlist)
                {
                    lx.Clear();
                    // lx is refilled for each div. The scan at the end relies on it holding that
                    // div's descendant texts in document order.
                    GetChild(nn, ref lx);
                    text = "非合作";

                    // The div id becomes the rank. Div ids such as 1 to 10 on a 10-result page
                    // give "自然1" to "自然10".
                    pm = int.Parse(nn.Id);
                    // A "result-op" div with a non-empty mu attribute uses that value as its url.
                    // Without mu, it falls through to the pei and text checks.
                    if (Regex.IsMatch(nn.GetAttributeValue("class", ""), @"result-op"))
                    {
                        text = "合作";
                        urlreturnstr = nn.GetAttributeValue("mu", "");
                        if (urlreturnstr != "")
                        {


                            httpclass.paimingmodel ttt = new httpclass.paimingmodel();
                            ttt.pm = "自然" + pm.ToString();
                            ttt.wz = pm;
                            ttt.style = 0;
                            ttt.url = urlreturnstr;
                            httpclass.baidu.maxsj[keyword].tiaoshu.Add(ttt);
                            continue;
                        }

                    }
                    // With a pei marker loaded, a div containing it gets its real address from the
                    // redirect behind its first baidu link, not from the visible text. A div with no
                    // such link is read like the others below.
                    if (pei != "")
                    {
                        string html = nn.InnerHtml;
                        // The marker must appear after the first character of the inner HTML, and
                        // the div must hold a baidu link in double quotes.
                        if (html.IndexOf(pei) > 0 && (html = zhengze(html, @"http://www.baidu.com/link.*?\" + "\"")) != "")
                        {
                            // The pattern captures up to and including the closing double quote,
                            // and this drops that quote.
                            html = html.Substring(0, html.Length - 1);
                            // The extracted link is requested, passing 3000 as the last argument,
                            // and the reply text decides the address.
                            string url = win3.sun_winhttpheader(html, null, null, 3000);
                            // A reply with "ttp:" after its first character is used as the address
                            // as it stands. Otherwise the address is read from a URL='...'
                            // fragment.
                            if (url.IndexOf("ttp:") > 0)
                            {
                            }
                            else
                            {
                                url = zhengze(url, @"URL='.*?'");
                                if (url != "")
                                    url = url.Substring(5, url.Length - 6);
                            }



                            // The entry is added even when no URL='...' fragment was found, in
                            // which case its url is empty.
                            httpclass.paimingmodel ttt = new httpclass.paimingmodel();
                            ttt.pm = "自然" + pm.ToString();
                            ttt.wz = pm;
                            ttt.style = 0;
                            ttt.url = url;
                            httpclass.baidu.maxsj[keyword].tiaoshu.Add(ttt);
                            continue;
                        }
                    }

                    // Walks the texts from last to second and stops at the first one with a dot
                    // followed by 2 to 12 name characters. The latest such text wins, and index 0
                    // is never tested.
                    for (int i = lx.Count - 1; i > 0; i--)
                    {
                        if (Regex.IsMatch(lx[i].ToString(), @"\.[A-Za-z0-9-_]{2,12}"))
                        {
                            urlreturnstr = lx[i].ToString();
                            httpclass.paimingmodel ttt = new httpclass.paimingmodel();
                            ttt.pm = "自然" + pm.ToString();
                            ttt.wz = pm;
                            ttt.style = 0;
                            ttt.url = urlreturnstr;
                            httpclass.baidu.maxsj[keyword].tiaoshu.Add(ttt);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches one desktop page holding pnage results from offset 0; "ald" adds tn=baidulocal.
        /// </summary>
        string download(string keywords , string al)
        {
            // Header block for the request: one "Name:value" pair per line, CRLF-separated, with
            // no trailing line break.
            StringBuilder sb22 = new StringBuilder();
            string url;
            // The keyword is percent-encoded, and pn=0 always asks for the first page, whose size
            // is set by rn.
            if (al == "ald")
                url = "https://www.baidu.com/s?wd=" + Uri.EscapeDataString(keywords) + "&rn=" + pnage + "&pn=0&tn=baidulocal";
            else
                url = "https://www.baidu.com/s?wd=" + Uri.EscapeDataString(keywords) + "&rn=" + pnage + "&pn=0";
            sb22.Append("Connection:Keep-Alive\r\n");
            sb22.Append("Accept:*/*\r\n");
            sb22.Append("User-Agent:Mozilla/5.0 (Windows NT 5.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/41.0.2272.101 Safari/537.36\r\n");
            sb22.Append("Host:www.baidu.com");
            // The worker treats a null or 2600-character-or-shorter reply from this call as a
            // failed fetch.
            Wininetex win = new Wininetex();
            return win.sun_bdGetData(url, sb22);
        }

        private void panelEx3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves both files on close, so results survive between sessions.
        /// </summary>
        private void lsmain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs even while the worker is still running, so the files hold whatever rows and
            // rankings exist at that moment.
            saveneirong();
        }




        /// <summary>
        /// Writes a header row and then one line per row in the system ANSI code page. Commas are
        /// removed from values, not quoted, so every line keeps the header's field count.
        /// </summary>
        public void SaveCSV(DataTable dt, string fileName)
        {
            // FileMode.Create truncates an existing file, so an export fully replaces its target.
            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default);
            string data = "";
            //写出列名称
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                data += dt.Columns[i].ColumnName;
                if (i < dt.Columns.Count - 1)
                {
                    data += ",";
                }
            }
            sw.WriteLine(data);
            //写出各行数据
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                data = "";
                for (int k = 0; k < dt.Columns.Count; k++)
                {
                    // "a,b" is written as "ab". Values with line breaks are written as they are
                    // and split the record.
                    data += dt.Rows[j][k].ToString().Replace(",", "");
                    if (k < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
            }
            // Closing the writer flushes its buffer. The stream is closed after it.
            sw.Close();
            fs.Close();
        }


        /// <summary>
        /// Export needs a domain, since each keyword's rank is looked up for the text in textBoxX1.
        /// </summary>
        private void buttonX3_Click(object sender, EventArgs e)
        {
            if (textBoxX1.Text.Length == 0)
            {
                MessageBox.Show("请输入网址");
                textBoxX1.Focus();
            }
            else
                try
                {

                    // The dialog opens in c:\ and adds .csv when the typed name has no extension.
                    SaveFileDialog osfDialog = new SaveFileDialog();
                    osfDialog.Filter = "工作簿(*.csv)|*.csv";
                    osfDialog.Title = "导出全部";
                    osfDialog.InitialDirectory = "c:\\";
                    osfDialog.DefaultExt = ".csv";
                    osfDialog.CheckPathExists = true;
                    osfDialog.AddExtension = true;
                    if (osfDialog.ShowDialog() == DialogResult.OK)
                    {
                        string str1 = osfDialog.FileName;
                        DataTable dt = new DataTable("tcb");
                        DataColumn keywordColumn = new DataColumn("关键词", typeof(string));
                        DataColumn urlColumn = new DataColumn("网址", typeof(string));
                        DataColumn pcColumn = new DataColumn("pc排名", typeof(string));
                        DataColumn mobileColumn = new DataColumn("移动排名", typeof(string));
                        // The four output columns are keyword, url, desktop rank and mobile rank.
                        dt.Columns.AddRange(new DataColumn[] { keywordColumn, urlColumn, pcColumn, mobileColumn });
                        foreach (DataRow aa in klist.Rows)
                        {
                            DataRow bb = dt.NewRow();
                            if (httpclass.baidu.maxsj.ContainsKey(aa[0].ToString()))
                            {
                                // Only the active mode's rank column gets a value, and the other
                                // column holds "无排名".
                                if (pc2.Checked)
                                {
                                    httpclass.paimingmodel aba = httpclass.baidu.maxsj[aa[0].ToString()].getone(2, textBoxX1.Text);
                                    bb.ItemArray = new object[] { aa[0], aba.url, "无排名", aba.pm };
                                }
                                else
                                {
                                    httpclass.paimingmodel aba = httpclass.baidu.maxsj[aa[0].ToString()].getone(0, textBoxX1.Text);
                                    bb.ItemArray = new object[] { aa[0], aba.url, aba.pm, "无排名" };
                                }

                            }
                            else
                            {
                                // A keyword with no stored rankings is still exported, with
                                // placeholder values.
                                bb.ItemArray = new object[] { aa[0], "无", "无排名", "无排名"};
                            }
                            dt.Rows.Add(bb);
                        }
                        SaveCSV(dt, str1);
                        MessageBox.Show("导出成功");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
        }

        /// <summary>
        /// Only pnage follows the combo box; telpage is set when the query starts.
        /// </summary>
        private void pages_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Same mapping as buttonX2_Click, minus telpage. The same five labels apply.
            switch (pages.Text)
            {
                case "只首页":
                    pnage = "10";
                    break;
                case "前二页":
                    pnage = "20";
                    break;
                case "前三页":
                    pnage = "30";
                    break;
                case "前四页":
                    pnage = "40";
                    break;
                case "前五页":
                    pnage = "50";
                    break;

            }
        }

        private void supergrid_Click(object sender, EventArgs e)
        {

        }

        private void buttonX7_Click(object sender, EventArgs e)
        {
            // The button stays disabled. getjs never re-enables it.
            buttonX7.Enabled = false;
            new Thread(new ThreadStart(getjs)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Polls for up to 3000 rounds. The 300 ms pause follows only a successful fetch, so failed
        /// fetches repeat without delay.
        /// </summary>
        void getjs()
        {
            // b counts polling rounds, including failed ones.
            int b = 0;
            this.Invoke(new Action(delegate ()
            {
                // Stopping the timer keeps its ticks from overwriting label9 while the poller
                // reports.
                timer1.Enabled = false;
            }));
            centers center = new centers();
            center.init(12);
            string bz = "fsadfsadfafaaaaa";

            // Each received queue entry is answered with the marker plus the current time.
            while (true)
            {
                b++;
                if (b>3000)
                {
                    break;
                }
                // The reply lands in the static centers.state_mission, which the checks below
                // read.
                center.getnewmissions();
                // When datas is null the round ends at once, with no pause, and the next round
                // starts.
                if (centers.state_mission.datas == null)
                {
                    this.Invoke(new Action(delegate ()
                    {
                        label9.Text = "任务获取失败";
                    }));
                }
                else
                {
                    if (centers.state_mission.datas.Count > 0)
                    {
                        foreach (zidata rw in centers.state_mission.datas)
                        {
                            // Each entry is answered with its own taskQueueId and the application
                            // id 12.
                            center.send_Result(bz+DateTime.Now.ToString(), rw.taskQueueId, 12);
                        }
                    }
                    this.Invoke(new Action(delegate ()
                    {
                        // Shows the first received entry's customDatasStr as the status.
                        if (centers.state_mission.datas.Count > 0)
                            label9.Text = centers.state_mission.datas[0].customDatasStr;
                    }));
                    Thread.Sleep(300);
                }
                
            }
        }

        private void buttonX8_Click(object sender, EventArgs e)
        {
            // Shows how many task names the server returned for application id 12. Nothing happens
            // when get_MissionName returns false.
            centers center = new centers();
            center.init(12);

            if (center.get_MissionName(12))
            {
                centers.MissionName_Response.Get_MissionAllName();
                MessageBox.Show(centers.MissionName_Response.taskNameList.Count.ToString());
            }
        }

        private void buttonX9_Click(object sender, EventArgs e)
        {
            centers center = new centers();
            center.init(12);

            if (center.get_MissionName(12))
            {
                centers.MissionName_Response.Get_MissionAllName();
                // Requests the first task's results before the loop, which requests each task
                // again, the first one included.
                center.Get_Mission(centers.MissionName_Response.taskNameList[0].taskId, 1, 1000, 12);
                foreach (taskNameList_model taskName in centers.MissionName_Response.taskNameList)
                {
                    // Each call passes the task id with the same 1, 1000 and 12 arguments. A
                    // non-empty result list shows its count.
                    center.Get_Mission(taskName.taskId, 1, 1000, 12);
                    centers.MissionName_Response.Get_MissionAllName();
                    if (centers.MissionResult_Response.taskExecuteResults.Count > 0)
                        MessageBox.Show(centers.MissionResult_Response.taskExecuteResults.Count.ToString());

                }

            }
        }

        /// <summary>
        /// Opens the folder of sample import files in Explorer.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The folder sits next to the executable, and its path is passed to Explorer as the
            // argument.
            string sampleDir = System.Windows.Forms.Application.StartupPath + "\\导入格式示例";
            System.Diagnostics.Process.Start("explorer.exe", sampleDir);
        }
    }
}
