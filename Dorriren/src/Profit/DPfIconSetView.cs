/*
 * Presents a fixed dialog where each of five customize buttons gets a main menu kind and a
 * function, editing the shared DPfMainView.IconData array. Load fills every main combo with the
 * same four entries and selects the stored kind; that selection's change handler rebuilds the
 * paired function combo before the stored function is looked up in it. OK compares the combos with
 * IconData through CHECK, asks for confirmation, writes all five slots and refreshes the main
 * view's tooltips. Closing by any route runs CHECK again and asks before discarding unsaved
 * changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dorriren.Profit
{
	/// <summary>
	/// PfIconSetView の概要の説明です。
	/// </summary>
	public class DPfIconSetView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Five group boxes, each holding a main-menu combo, a function combo and two labels;
		/// controls with the same digit form one button slot and map to one IconData index, so
		/// cmb_menu1 and cmb_submenu1 go with IconData[0].
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmb_menu1;
		private System.Windows.Forms.ComboBox cmb_submenu1;
		private System.Windows.Forms.ComboBox cmb_menu2;
		private System.Windows.Forms.ComboBox cmb_submenu2;
		private System.Windows.Forms.ComboBox cmb_menu3;
		private System.Windows.Forms.ComboBox cmb_submenu3;
		private System.Windows.Forms.ComboBox cmb_menu4;
		private System.Windows.Forms.ComboBox cmb_submenu4;
		private System.Windows.Forms.ComboBox cmb_menu5;
		private System.Windows.Forms.ComboBox cmb_submenu5;
		private System.Windows.Forms.Button btn_cansel;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.Button btn_default;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Returns the first DPfMainView found in the view container, or null if the container
		/// holds none; the constructor does the same search inline to fill main.
		/// </summary>
		private DPfMainView GetMainView()
		{
			DPfMainView View = null;
			foreach( Dorriren.Core.DView view in Dorriren.Core.DViewContainer.Instance )
			{
				if( view is DPfMainView )
				{
					View = (DPfMainView)view;
					break;
				}
			}

			return( View );
		}

		/// <summary>
		/// Main combo item: Value is the menu kind compared with IconData MainIndex, and ToString
		/// supplies the text the ComboBox draws, since items are added as boxed structs rather than
		/// strings.
		/// </summary>
		private struct CombBoxmainmenuBuf{
			public string DispName;							//表示名称
			public DPfMainView.main_menu Value;				//数値
			public string Name;								//名前
			public override string ToString(){ return DispName; }	//表示する場合はこっち
		};

		/// <summary>
		/// Function combo item: Value1 is the string compared with and stored into IconData
		/// SubIndex, such as "P01" or a layout number.
		/// </summary>
		private struct CombBoxsubmenuBuf{
			public string DispName1;							//表示名称
			public string Value1;							//数値
			public override string ToString(){ return DispName1; }	//表示する場合はこっち
		};

		/// <summary>
		/// Main view whose SetToolTipName is called after saving; set in the constructor.
		/// </summary>
		private DPfMainView main = null;

		
		/// <summary>
		/// Set true by CHECK when any combo differs from IconData; only a save or a declined close
		/// clears it, and it decides whether Closing asks before discarding.
		/// </summary>
		private bool CK_flg = false;
		private const string NOTHING = "--未設定--";
		private const string SNAPSHOT = "スナップショット";
		private const string CHART = "チャート";
		private const string PRICE = "プライス";
		/// <summary>
		/// Text of the not-set entry, used as the first item of every main combo and as the only
		/// function item when the menu is not set.
		/// </summary>
		private const string NOTHING1 = "--未設定--";
		private const string MIENTRY_L = "--未登録--";
		private const string MIENTRY_C = "--未登録--";
		private const string MY_P1 = "マイポートフォリオ１";
		private const string MY_P2 = "マイポートフォリオ２";
		private const string MY_P3 = "マイポートフォリオ３";
		private const string MY_CHART = "マイチャート呼び出し";
		private const string ENTRY = "レイアウト呼出";

		/// <summary>
		/// Used as the window title.
		/// </summary>
		private const string CONTENTS_NAME = "カスタマイズボタン設定";

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DPfIconSetView()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Looks up the main view once so btn_ok_Click can refresh its tooltips; main stays
			// null if no DPfMainView is registered.
			Dorriren.Core.DViewContainer views = Dorriren.Core.DViewContainer.Instance;
			foreach( Dorriren.Core.DView view in views )
			{
				if( view is DPfMainView )
				{
					this.main = (DPfMainView)view;
					break;
				}
			}
		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cmb_submenu1 = new System.Windows.Forms.ComboBox();
			this.cmb_menu1 = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cmb_submenu2 = new System.Windows.Forms.ComboBox();
			this.cmb_menu2 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmb_submenu3 = new System.Windows.Forms.ComboBox();
			this.cmb_menu3 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cmb_submenu4 = new System.Windows.Forms.ComboBox();
			this.cmb_menu4 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cmb_submenu5 = new System.Windows.Forms.ComboBox();
			this.cmb_menu5 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btn_cansel = new System.Windows.Forms.Button();
			this.btn_ok = new System.Windows.Forms.Button();
			this.btn_default = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.label6,
                                                                                    this.cmb_submenu1,
                                                                                    this.cmb_menu1,
                                                                                    this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 56);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ボタン1";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(280, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "機能：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmb_submenu1
			// 
			this.cmb_submenu1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_submenu1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_submenu1.Location = new System.Drawing.Point(320, 24);
			this.cmb_submenu1.Name = "cmb_submenu1";
			this.cmb_submenu1.Size = new System.Drawing.Size(192, 20);
			this.cmb_submenu1.TabIndex = 2;
			// 
			// cmb_menu1
			// 
			this.cmb_menu1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_menu1.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_menu1.Items.AddRange(new object[] { "" });
			this.cmb_menu1.Location = new System.Drawing.Point(56, 24);
			this.cmb_menu1.Name = "cmb_menu1";
			this.cmb_menu1.Size = new System.Drawing.Size(192, 20);
			this.cmb_menu1.TabIndex = 1;
			this.cmb_menu1.SelectedIndexChanged += new System.EventHandler(this.cmb_menu1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "メニュー：";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmb_submenu2,
                                                                                    this.cmb_menu2,
                                                                                    this.label7,
                                                                                    this.label2});
			this.groupBox2.Location = new System.Drawing.Point(8, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(520, 56);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "ボタン2";
			// 
			// cmb_submenu2
			// 
			this.cmb_submenu2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_submenu2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_submenu2.Location = new System.Drawing.Point(320, 24);
			this.cmb_submenu2.Name = "cmb_submenu2";
			this.cmb_submenu2.Size = new System.Drawing.Size(192, 20);
			this.cmb_submenu2.TabIndex = 4;
			// 
			// cmb_menu2
			// 
			this.cmb_menu2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_menu2.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_menu2.Location = new System.Drawing.Point(56, 24);
			this.cmb_menu2.Name = "cmb_menu2";
			this.cmb_menu2.Size = new System.Drawing.Size(192, 20);
			this.cmb_menu2.TabIndex = 3;
			this.cmb_menu2.SelectedIndexChanged += new System.EventHandler(this.cmb_menu2_SelectedIndexChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(280, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "機能：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmb_submenu3,
                                                                                    this.cmb_menu3,
                                                                                    this.label8,
                                                                                    this.label3});
			this.groupBox3.Location = new System.Drawing.Point(8, 144);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(520, 56);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "ボタン3";
			// 
			// cmb_submenu3
			// 
			this.cmb_submenu3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_submenu3.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_submenu3.Location = new System.Drawing.Point(320, 24);
			this.cmb_submenu3.Name = "cmb_submenu3";
			this.cmb_submenu3.Size = new System.Drawing.Size(192, 20);
			this.cmb_submenu3.TabIndex = 6;
			// 
			// cmb_menu3
			// 
			this.cmb_menu3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_menu3.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_menu3.Location = new System.Drawing.Point(56, 24);
			this.cmb_menu3.Name = "cmb_menu3";
			this.cmb_menu3.Size = new System.Drawing.Size(192, 20);
			this.cmb_menu3.TabIndex = 5;
			this.cmb_menu3.SelectedIndexChanged += new System.EventHandler(this.cmb_menu3_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(280, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "機能：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmb_submenu4,
                                                                                    this.cmb_menu4,
                                                                                    this.label9,
                                                                                    this.label4});
			this.groupBox4.Location = new System.Drawing.Point(8, 208);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(520, 56);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "ボタン4";
			// 
			// cmb_submenu4
			// 
			this.cmb_submenu4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_submenu4.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_submenu4.Location = new System.Drawing.Point(320, 24);
			this.cmb_submenu4.Name = "cmb_submenu4";
			this.cmb_submenu4.Size = new System.Drawing.Size(192, 20);
			this.cmb_submenu4.TabIndex = 8;
			// 
			// cmb_menu4
			// 
			this.cmb_menu4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_menu4.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_menu4.Location = new System.Drawing.Point(56, 24);
			this.cmb_menu4.Name = "cmb_menu4";
			this.cmb_menu4.Size = new System.Drawing.Size(192, 20);
			this.cmb_menu4.TabIndex = 7;
			this.cmb_menu4.SelectedIndexChanged += new System.EventHandler(this.cmb_menu4_SelectedIndexChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(280, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "機能：";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.cmb_submenu5,
                                                                                    this.cmb_menu5,
                                                                                    this.label10,
                                                                                    this.label5});
			this.groupBox5.Location = new System.Drawing.Point(8, 272);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(520, 56);
			this.groupBox5.TabIndex = 5;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "ボタン5";
			// 
			// cmb_submenu5
			// 
			this.cmb_submenu5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_submenu5.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_submenu5.Location = new System.Drawing.Point(320, 24);
			this.cmb_submenu5.Name = "cmb_submenu5";
			this.cmb_submenu5.Size = new System.Drawing.Size(192, 20);
			this.cmb_submenu5.TabIndex = 10;
			// 
			// cmb_menu5
			// 
			this.cmb_menu5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_menu5.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.cmb_menu5.Location = new System.Drawing.Point(56, 24);
			this.cmb_menu5.Name = "cmb_menu5";
			this.cmb_menu5.Size = new System.Drawing.Size(192, 20);
			this.cmb_menu5.TabIndex = 9;
			this.cmb_menu5.SelectedIndexChanged += new System.EventHandler(this.cmb_menu5_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(280, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(40, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "機能：";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btn_cansel
			// 
			this.btn_cansel.Location = new System.Drawing.Point(408, 336);
			this.btn_cansel.Name = "btn_cansel";
			this.btn_cansel.Size = new System.Drawing.Size(120, 24);
			this.btn_cansel.TabIndex = 13;
			this.btn_cansel.Text = "キャンセル(&C)";
			this.btn_cansel.Click += new System.EventHandler(this.btn_cansel_Click);
			// 
			// btn_ok
			// 
			this.btn_ok.Location = new System.Drawing.Point(280, 336);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(120, 24);
			this.btn_ok.TabIndex = 12;
			this.btn_ok.Text = "OK(&O)";
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// btn_default
			// 
			this.btn_default.Location = new System.Drawing.Point(152, 336);
			this.btn_default.Name = "btn_default";
			this.btn_default.Size = new System.Drawing.Size(120, 24);
			this.btn_default.TabIndex = 11;
			this.btn_default.Text = "初期設定に戻す(&D)";
			this.btn_default.Click += new System.EventHandler(this.btn_default_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "メニュー：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "メニュー：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "メニュー：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "メニュー：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DPfIconSetView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(536, 367);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btn_default,
                                                                          this.btn_ok,
                                                                          this.btn_cansel,
                                                                          this.groupBox1,
                                                                          this.groupBox5,
                                                                          this.groupBox4,
                                                                          this.groupBox3,
                                                                          this.groupBox2});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DPfIconSetView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = CONTENTS_NAME;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DPfIconSetView_Closing);
			this.Load += new System.EventHandler(this.DPfIconSetView_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void DPfIconSetView_Load(object sender, System.EventArgs e)
		{
			//フォームのロード時のイベント
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			// Clearing also removes the empty string the designer put into cmb_menu1; left there,
			// the struct casts in mainIndexSearch would throw InvalidCastException.
			this.cmb_menu1.Items.Clear();				//コンボボックスのクリア
			this.main_cmb( this.cmb_menu1 );			//コンボボックスへの追加
			this.cmb_menu2.Items.Clear();				//コンボボックスのクリア
			this.main_cmb( this.cmb_menu2 );			//コンボボックスへの追加
			this.cmb_menu3.Items.Clear();				//コンボボックスのクリア
			this.main_cmb( this.cmb_menu3 );			//コンボボックスへの追加
			this.cmb_menu4.Items.Clear();				//コンボボックスのクリア
			this.main_cmb( this.cmb_menu4 );			//コンボボックスへの追加
			this.cmb_menu5.Items.Clear();				//コンボボックスのクリア
			this.main_cmb( this.cmb_menu5 );			//コンボボックスへの追加

			// After Clear each SelectedIndex is -1, so assigning here raises SelectedIndexChanged,
			// whose handler fills the paired function combo; the sub lookups below depend on this
			// order.
			this.cmb_menu1.SelectedIndex = this.mainIndexSearch( this.cmb_menu1.Items.Count, (int)DPfMainView.IconData[0].MainIndex, this.cmb_menu1 );	//メイン
			this.cmb_menu2.SelectedIndex = this.mainIndexSearch( this.cmb_menu2.Items.Count, (int)DPfMainView.IconData[1].MainIndex, this.cmb_menu2 );	//メイン
			this.cmb_menu3.SelectedIndex = this.mainIndexSearch( this.cmb_menu3.Items.Count, (int)DPfMainView.IconData[2].MainIndex, this.cmb_menu3 );	//メイン
			this.cmb_menu4.SelectedIndex = this.mainIndexSearch( this.cmb_menu4.Items.Count, (int)DPfMainView.IconData[3].MainIndex, this.cmb_menu4 );	//メイン
			this.cmb_menu5.SelectedIndex = this.mainIndexSearch( this.cmb_menu5.Items.Count, (int)DPfMainView.IconData[4].MainIndex, this.cmb_menu5 );	//メイン

			// Each lookup may also reset its main combo to the not-set entry when the stored
			// function is not among the listed items.
			this.cmb_submenu1.SelectedIndex = this.subIndexSearch( this.cmb_submenu1, DPfMainView.IconData[0], this.cmb_menu1);	//サブ
			this.cmb_submenu2.SelectedIndex = this.subIndexSearch( this.cmb_submenu2, DPfMainView.IconData[1], this.cmb_menu2);	//サブ
			this.cmb_submenu3.SelectedIndex = this.subIndexSearch( this.cmb_submenu3, DPfMainView.IconData[2], this.cmb_menu3);	//サブ
			this.cmb_submenu4.SelectedIndex = this.subIndexSearch( this.cmb_submenu4, DPfMainView.IconData[3], this.cmb_menu4);	//サブ
			this.cmb_submenu5.SelectedIndex = this.subIndexSearch( this.cmb_submenu5, DPfMainView.IconData[4], this.cmb_menu5);	//サブ
		}

		/// <summary>
		/// Returns the position of the item whose Value1 equals the stored SubIndex; for example
		/// SubIndex "P02" under snapshot gives 1. If none matches, such as a layout number no
		/// longer listed, it sets the main combo to index 0, whose change handler replaces the
		/// function list with the single not-set item, and returns 0 for that item.
		/// </summary>
		private int subIndexSearch( ComboBox Scmb, DPfMainView.IconDataBuf Buf,ComboBox Mcmb )
		{
			//前に選んでいたインデックスの検索を行う
			for( int i=0; i<=Scmb.Items.Count-1; i++ )
			{
				if( Buf.SubIndex == ((CombBoxsubmenuBuf)Scmb.Items[i]).Value1.ToString() )
				{
					return( i );
				}
			}
			Buf.MainIndex	=	DPfMainView.main_menu.nothing;
			Buf.SubIndex		=	("0");

			Mcmb.SelectedIndex = 0;
			return( 0 );
		}

		/// <summary>
		/// Linear search over the first cmbCount items for the entry whose menu kind, as an int,
		/// equals Index; with main_cmb's fixed order, nothing, snapshot, chart and entry sit at 0
		/// to 3, and an unmatched kind falls back to 0, the not-set entry.
		/// </summary>
		private int mainIndexSearch( int cmbCount, int Index, ComboBox cmb )
		{
			//前に選んでいたインデックスの検索を行う
			for( int i=0; i<=cmbCount-1; i++ )
			{
				if( Index == (int)((CombBoxmainmenuBuf)cmb.Items[i]).Value )
				{
					return( i );
				}
			}
			return( 0 );
		}

		public void main_cmb( ComboBox cmb )
		{
			// Adds exactly four entries in fixed order; index 0 must stay the not-set entry
			// because mainIndexSearch, subIndexSearch and btn_default_Click fall back to it.
			for( int i=0; i<=3; i++ )
			{
				CombBoxmainmenuBuf lmenu = new CombBoxmainmenuBuf();
				switch( i )
				{
					case 0:
						lmenu.DispName = NOTHING1;
						lmenu.Value = DPfMainView.main_menu.nothing;
						lmenu.Name = NOTHING1;
						break;
					case 1:
						// The FOREX service shows the second entry as price instead of snapshot,
						// but both store the same snapshot kind, so a saved slot is found again
						// under either service type.
						if( ((DPfSystemStatus)Dorriren.Core.DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX )
						{
							lmenu.DispName = PRICE;
							lmenu.Name = PRICE;
						}
						else
						{
							lmenu.DispName = SNAPSHOT;
							lmenu.Name = SNAPSHOT;
						}
						lmenu.Value = DPfMainView.main_menu.snapshot;
						break;
					case 2:
						lmenu.DispName = CHART;
						lmenu.Value = DPfMainView.main_menu.chart;
						lmenu.Name = CHART;
						break;
					case 3:
						lmenu.DispName = ENTRY;
						lmenu.Value = DPfMainView.main_menu.entry;
						lmenu.Name = ENTRY;
						break;
				}
				cmb.Items.Add( lmenu ); 
			}
		}

		//以下の文は、人によってはあまりいい感じに思わないかもしれないけど。。。
		//楽をしたかったのです＾＾；

		private void cmb_menu1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each handler forwards its own pair of combos and the selected menu kind;
			// SelectedItem is cast, so every item in a main combo must be a CombBoxmainmenuBuf.
			sub_cmb( this.cmb_menu1, this.cmb_submenu1, ((CombBoxmainmenuBuf)this.cmb_menu1.SelectedItem).Value );
		}
		private void cmb_menu2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sub_cmb( this.cmb_menu2, this.cmb_submenu2, ((CombBoxmainmenuBuf)this.cmb_menu2.SelectedItem).Value );
		}
		private void cmb_menu3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sub_cmb( this.cmb_menu3, this.cmb_submenu3, ((CombBoxmainmenuBuf)this.cmb_menu3.SelectedItem).Value );
		}
		private void cmb_menu4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sub_cmb( this.cmb_menu4, this.cmb_submenu4, ((CombBoxmainmenuBuf)this.cmb_menu4.SelectedItem).Value  );
		}
		private void cmb_menu5_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			sub_cmb( this.cmb_menu5, this.cmb_submenu5, ((CombBoxmainmenuBuf)this.cmb_menu5.SelectedItem).Value  );
		}

		/// <summary>
		/// Rebuilds the function combo for the chosen menu kind and selects its first item, so
		/// changing the menu discards the previous function choice. lmenu is reused for every item;
		/// Items.Add receives a boxed copy, so later changes to lmenu do not alter items already
		/// added.
		/// </summary>
		private void sub_cmb( ComboBox m_cmb, ComboBox s_cmb, DPfMainView.main_menu m_m )
		{
			CombBoxsubmenuBuf lmenu = new CombBoxsubmenuBuf();
			CombBoxmainmenuBuf Fmenu = new CombBoxmainmenuBuf();

			switch(m_m)
			{
				case DPfMainView.main_menu.nothing:	//未設定
					s_cmb.Items.Clear();
					lmenu.DispName1 = NOTHING1;
					lmenu.Value1 = "0";
					s_cmb.Items.Add( lmenu );
					s_cmb.SelectedIndex = 0;
					break;
						
				case DPfMainView.main_menu.snapshot:
					s_cmb.Items.Clear();
					// Three fixed portfolio entries, stored as P01 to P03.
					for( int i = 1; i <= 3; i++ )
					{
						switch( i )
						{
							case 1:
								lmenu.DispName1 = MY_P1;
								lmenu.Value1 = "P01";
								break;
							case 2:
								lmenu.DispName1 = MY_P2;
								lmenu.Value1 = "P02";
								break;
							case 3:
								lmenu.DispName1 = MY_P3;
								lmenu.Value1 = "P03";
								break;
						}
						s_cmb.Items.Add( lmenu );
					}
					s_cmb.SelectedIndex = 0;
					break;

				case DPfMainView.main_menu.chart:
					s_cmb.Items.Clear();
				int j=0;
					// One item per chart layout in array order, with j tracking i minus one; for
					// two layouts the items come from ChartData[0] and ChartData[1].
					for( int i=1; i<=DPfMainView.ChartData.Length; i++ )
					{
						lmenu.DispName1 = DPfMainView.ChartData[j].LayoutName;
						lmenu.Value1 = DPfMainView.ChartData[j].layoutNum.ToString();
						s_cmb.Items.Add( lmenu );
						j++;
					}
					// With no chart layouts a placeholder with value "9" is added so the combo is
					// not empty and SelectedIndex 0 below is valid.
					if( DPfMainView.ChartData.Length == 0 )
					{
						lmenu.DispName1 = MIENTRY_C;
						lmenu.Value1 = "9";
						s_cmb.Items.Add( lmenu );
					}
					s_cmb.SelectedIndex = 0;
					break;

				case DPfMainView.main_menu.entry:
					s_cmb.Items.Clear();
				int k=0;
					// Same as the chart case but listing LayoutData, with the same placeholder
					// when it is empty.
					for( int i=1; i<=DPfMainView.LayoutData.Length; i++ )
					{
						lmenu.DispName1 = DPfMainView.LayoutData[k].LayoutName;
						lmenu.Value1 = DPfMainView.LayoutData[k].layoutNum.ToString();
						s_cmb.Items.Add( lmenu );
						k++;
					}
					if( DPfMainView.LayoutData.Length == 0 )
					{
						lmenu.DispName1 = MIENTRY_C;
						lmenu.Value1 = "9";
						s_cmb.Items.Add( lmenu );
					}
					s_cmb.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Compares all five stored main kinds and function values with the current selections; any
		/// difference sets CK_flg, while equality leaves it as it was rather than clearing it.
		/// </summary>
		private void CHECK()
		{
			//更新判定
			if(		DPfMainView.IconData[0].MainIndex==((CombBoxmainmenuBuf)this.cmb_menu1.SelectedItem).Value 
				&& 	DPfMainView.IconData[0].SubIndex==((CombBoxsubmenuBuf)this.cmb_submenu1.SelectedItem).Value1
				&&  DPfMainView.IconData[1].MainIndex==((CombBoxmainmenuBuf)this.cmb_menu2.SelectedItem).Value 
				&& 	DPfMainView.IconData[1].SubIndex==((CombBoxsubmenuBuf)this.cmb_submenu2.SelectedItem).Value1
				&&  DPfMainView.IconData[2].MainIndex==((CombBoxmainmenuBuf)this.cmb_menu3.SelectedItem).Value 
				&& 	DPfMainView.IconData[2].SubIndex==((CombBoxsubmenuBuf)this.cmb_submenu3.SelectedItem).Value1
				&&  DPfMainView.IconData[3].MainIndex==((CombBoxmainmenuBuf)this.cmb_menu4.SelectedItem).Value 
				&& 	DPfMainView.IconData[3].SubIndex==((CombBoxsubmenuBuf)this.cmb_submenu4.SelectedItem).Value1
				&&  DPfMainView.IconData[4].MainIndex==((CombBoxmainmenuBuf)this.cmb_menu5.SelectedItem).Value 
				&& 	DPfMainView.IconData[4].SubIndex==((CombBoxsubmenuBuf)this.cmb_submenu5.SelectedItem).Value1 
				)
			{
				return;
			}
			else
			{
				CK_flg=true;
			}
		}

		private void btn_cansel_Click(object sender, System.EventArgs e)
		{
			//キャンセルボタンが押された時の処理（Closingで破棄する。モーダル中のDisposeはMonoで親画面の入力が戻らない）
			Close();
		}

		/// <summary>
		/// Runs on every close, including the Close called by OK and Cancel. Yes disposes and lets
		/// the close go on; No clears the flag and cancels, keeping the dialog open with the edits.
		/// </summary>
		private void DPfIconSetView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//ツールバー設定を閉じたときの処理
			CHECK();
			if(CK_flg)
			{
				DialogResult Retrun = MessageBox.Show( "カスタマイズボタン設定:\n" + 
					"設定内容が保存されておりません。終了しますか？", Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);								
				
				if( Retrun == DialogResult.Yes )
				{
					Dispose();
				}
				else
				{
					CK_flg = false;
					e.Cancel = true;
				}
			}
			else
			{
				Dispose();
			}
		}

		/// <summary>
		/// Saves only when something changed and the user agrees. If the user answers No, CK_flg
		/// stays true, so the Close below makes Closing ask again whether to quit without saving.
		/// </summary>
		private void btn_ok_Click(object sender, System.EventArgs e)
		{
			CHECK();
			if(CK_flg)
			{
				DialogResult Retrun = MessageBox.Show( "カスタマイズボタン設定:\n" + 
					"設定内容を保存します。よろしいですか？", Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);								
				
				if( Retrun == DialogResult.Yes )
				{
					// No is set to the slot position and DispName to the selected function text,
					// so each slot carries the label shown for its function.
					DPfMainView.IconData[0].No=0;
					DPfMainView.IconData[0].MainIndex	=	((CombBoxmainmenuBuf)this.cmb_menu1.SelectedItem).Value;
					DPfMainView.IconData[0].SubIndex		=	((CombBoxsubmenuBuf)this.cmb_submenu1.SelectedItem).Value1;
					DPfMainView.IconData[0].DispName		=	((CombBoxsubmenuBuf)this.cmb_submenu1.SelectedItem).ToString();
					DPfMainView.IconData[1].No=1;
					DPfMainView.IconData[1].MainIndex	=	((CombBoxmainmenuBuf)this.cmb_menu2.SelectedItem).Value;
					DPfMainView.IconData[1].SubIndex		=	((CombBoxsubmenuBuf)this.cmb_submenu2.SelectedItem).Value1;
					DPfMainView.IconData[1].DispName		=	((CombBoxsubmenuBuf)this.cmb_submenu2.SelectedItem).ToString();
					DPfMainView.IconData[2].No=2;
					DPfMainView.IconData[2].MainIndex	=	((CombBoxmainmenuBuf)this.cmb_menu3.SelectedItem).Value;
					DPfMainView.IconData[2].SubIndex		=	((CombBoxsubmenuBuf)this.cmb_submenu3.SelectedItem).Value1;
					DPfMainView.IconData[2].DispName		=	((CombBoxsubmenuBuf)this.cmb_submenu3.SelectedItem).ToString();
					DPfMainView.IconData[3].No=3;
					DPfMainView.IconData[3].MainIndex	=	((CombBoxmainmenuBuf)this.cmb_menu4.SelectedItem).Value;
					DPfMainView.IconData[3].SubIndex		=	((CombBoxsubmenuBuf)this.cmb_submenu4.SelectedItem).Value1;
					DPfMainView.IconData[3].DispName		=	((CombBoxsubmenuBuf)this.cmb_submenu4.SelectedItem).ToString();
					DPfMainView.IconData[4].No=4;
					DPfMainView.IconData[4].MainIndex	=	((CombBoxmainmenuBuf)this.cmb_menu5.SelectedItem).Value;
					DPfMainView.IconData[4].SubIndex		=	((CombBoxsubmenuBuf)this.cmb_submenu5.SelectedItem).Value1;
					DPfMainView.IconData[4].DispName		=	((CombBoxsubmenuBuf)this.cmb_submenu5.SelectedItem).ToString();

					// Refreshes the main view's tooltips from the new IconData; clearing CK_flg
					// afterwards lets the following Close pass Closing without a prompt, as CHECK
					// now finds no difference.
					this.main.SetToolTipName();

					CK_flg = false;
				}
			}
			Close();
		}

		/// <summary>
		/// Only resets the combos: index 0 is the not-set entry, and its change handler reduces
		/// each function list to the single not-set item. Nothing is saved until OK.
		/// </summary>
		private void btn_default_Click(object sender, System.EventArgs e)
		{
			//初期設定に戻すボタンを押した時
			this.cmb_menu1.SelectedIndex=0;
			this.cmb_menu2.SelectedIndex=0;
			this.cmb_menu3.SelectedIndex=0;
			this.cmb_menu4.SelectedIndex=0;
			this.cmb_menu5.SelectedIndex=0;
		}
	}
}
