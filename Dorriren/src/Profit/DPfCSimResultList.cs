using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// シミュレーション結果リスト画面のクラス
	/// チャートのシミュレーション結果(ExecuteSimのデータ)を一覧表示し、建玉推移(DPfCSimTrendList)を開く。
	/// </summary>
	public class DPfCSimResultList : System.Windows.Forms.Form
	{
		/// <summary>
		/// シミュレーション対象の四本値(ティックは4本とも同じ値)
		/// </summary>
		public struct FourPriceData
		{
			public int contractMonth;		//限月
			public int dd;					//日付
			public int tt;					//時刻(負の時刻は0)
			public double OpeningPrice;		//始値
			public double HighPrice;		//高値
			public double LowPrice;			//安値
			public double ClosingPrice;		//終値
			public double volume;			//出来高
			public int OccDate;				//発生日付
			public int OccTime;				//発生時刻
		}

		#region メンバー変数
		private DPfChartFormStatus mChStatus;					//表示対象となるチャートのステータス情報
		private DataSet mDataSource;							//シミュレーション結果のデータ
		private short mChartType = 0;							//表示対象となるチャートのタイプ
		private DConstChartParameter.FOUR_PRICE_TYPE mAshiType = DConstChartParameter.FOUR_PRICE_TYPE.DAY1;	//表示対象となる足タイプ
		private ArrayList mFourPriceDataArray = new ArrayList();	//四本値(FourPriceData)
		// テクニカル名とパラメータ(建玉推移にも渡す)
		private string mTechName = "";
		private string[] mParaName = new string[] { "", "", "" };
		private string[] mParaVal = new string[] { "", "", "" };

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblTechName;
		private System.Windows.Forms.Label lblTechPara;
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button cmdTrend;
		private System.Windows.Forms.Button cmdClose;
		#endregion

		#region プロパティ
		/// <summary>
		/// シミュレーション結果のデータを設定する。
		/// </summary>
		public System.Data.DataSet DataSource
		{
			set{ mDataSource = value; }
		}

		/// <summary>
		/// チャートタイプを設定
		/// </summary>
		public short ChartType
		{
			set{ mChartType = value; }
		}

		/// <summary>
		/// 対象となるFOUR_PRICEの足タイプをセットする
		/// </summary>
		public DConstChartParameter.FOUR_PRICE_TYPE AshiType
		{
			set{ mAshiType = value; }
		}

		/// <summary>
		/// シミュレーション対象の四本値(FourPriceData)の一覧
		/// </summary>
		public ArrayList FourPriceDataArray
		{
			get{ return mFourPriceDataArray; }
		}
		#endregion

		public DPfCSimResultList(DPfChartFormStatus status)
		{
			mChStatus = status;
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// テクニカル名とパラメータを表示する
		/// </summary>
		public void TechParaStr(string TechName, string ParaName1, string ParaName2, string ParaName3, string ParaVal1, string ParaVal2, string ParaVal3)
		{
			mTechName = TechName;
			mParaName = new string[] { ParaName1, ParaName2, ParaName3 };
			// A parameter value is shown only when its name is not empty.
			mParaVal = new string[] { ParaName1 == "" ? "" : ParaVal1, ParaName2 == "" ? "" : ParaVal2, ParaName3 == "" ? "" : ParaVal3 };

			this.lblTechName.Text = TechName;
			string para = "";
			for (int i = 0; i < 3; i++)
			{
				if (mParaName[i] != "")
					para += mParaName[i] + " " + mParaVal[i] + "  ";
			}
			this.lblTechPara.Text = para.Trim();
		}

		/// <summary>
		/// 結果を一覧に表示し、画面を閉じるまで待つ。
		/// DataSource と TechParaStr を先に設定すること(呼出側は戻った後すぐDisposeする)。
		/// </summary>
		public void RefreshList()
		{
			string month = mChStatus.ContractMonth;
			DConstChartParameter.CONTRACT_TYPE flag = mChStatus.ContractType;
			string f = "";
			if (flag == DConstChartParameter.CONTRACT_TYPE.NEAR)
				f = "期近つなぎ ";
			else if (flag == DConstChartParameter.CONTRACT_TYPE.FAR)
				f = "先限つなぎ ";
			else if (flag == DConstChartParameter.CONTRACT_TYPE.DESIGNATE && month != "0")
				f = month + " ";
			this.Text = "シミュレーション結果 - " + mChStatus.StockName + " " + f;

			if (mDataSource != null && mDataSource.Tables.Count > 0)
				this.dataGrid1.SetDataBinding(mDataSource, mDataSource.Tables[0].TableName);
			// The trend list draws from the trade result table, so it can be opened only when the
			// result holds one.
			this.cmdTrend.Enabled = mDataSource != null && mDataSource.Tables.Contains("traderesult");

			this.ShowDialog();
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

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.lblTechName = new System.Windows.Forms.Label();
			this.lblTechPara = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.cmdTrend = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTechName
			// 
			this.lblTechName.Location = new System.Drawing.Point(8, 8);
			this.lblTechName.Name = "lblTechName";
			this.lblTechName.Size = new System.Drawing.Size(200, 16);
			this.lblTechName.TabIndex = 0;
			// 
			// lblTechPara
			// 
			this.lblTechPara.Location = new System.Drawing.Point(216, 8);
			this.lblTechPara.Name = "lblTechPara";
			this.lblTechPara.Size = new System.Drawing.Size(360, 16);
			this.lblTechPara.TabIndex = 1;
			// 
			// dataGrid1
			// 
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 32);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(568, 296);
			this.dataGrid1.TabIndex = 2;
			// 
			// cmdTrend
			// 
			this.cmdTrend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdTrend.Location = new System.Drawing.Point(408, 336);
			this.cmdTrend.Name = "cmdTrend";
			this.cmdTrend.Size = new System.Drawing.Size(80, 24);
			this.cmdTrend.TabIndex = 3;
			this.cmdTrend.Text = "建玉推移";
			this.cmdTrend.Click += new System.EventHandler(this.cmdTrend_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(496, 336);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 24);
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "閉じる";
			// 
			// DPfCSimResultList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(584, 367);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdClose,
																		  this.cmdTrend,
																		  this.dataGrid1,
																		  this.lblTechPara,
																		  this.lblTechName});
			this.MinimizeBox = false;
			this.Name = "DPfCSimResultList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "シミュレーション結果";
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 建玉推移リストを開く(同じ結果・テクニカル名を渡す)
		/// </summary>
		private void cmdTrend_Click(object sender, System.EventArgs e)
		{
			using (DPfCSimTrendList trend = new DPfCSimTrendList())
			{
				trend.ChStatus = mChStatus;
				trend.ChartType = mChartType;
				trend.AshiType = mAshiType;
				trend.DataSource = mDataSource;
				trend.TechParaStr(mTechName, mParaName[0], mParaName[1], mParaName[2], mParaVal[0], mParaVal[1], mParaVal[2]);
				trend.RefreshList();
				trend.ShowDialog(this);
			}
		}
	}
}
