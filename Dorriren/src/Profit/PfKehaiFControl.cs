/*
 * Shows a five-level order book for one contract in a WinForms user control: sale counts and
 * prices above a base-price frame, buy prices and counts below it, and header labels for the
 * contract month or stock name, latest price and time, high, low and receive time. Callers push
 * each value with its fore and back colors through the Disp_* methods, each of which writes one
 * label or frame. Layout is rebuilt on every Resize by Ctl_Resize, which picks one of three fixed
 * font sizes from the width, or by userFont_Ctl_Resize for a caller-chosen font, and both end by
 * re-applying the view mode. ViewMode, ConMonth and ConMonthIndex share state: mode 0 shows the
 * month as a label, any other mode fills a drop-down whose selection is passed on through
 * CmbContractMonthSelectedIndexChanged as a one-based index.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace Dorriren.Profit
{
    /// <summary>
    /// PfKehai_Control の概要の説明です。
    /// </summary>
    public class PfKehaiFControl : System.Windows.Forms.UserControl
    {
        //一回り小さいフォントサイズ
        const float MIN_FONT_SIZE = 8.5F;
        //一回り小さいフォントサイズ
        const float MID_FONT_SIZE = 9F;
        //添付のフォントサイズ
        const float HIGH_FONT_SIZE = 10F;
        //値段Control幅（フォントサイズ８．５の値）
        const int MIN_LABEL_PRICESIZE_W = 56;
        //値段Control幅（フォントサイズ９の値）
        const int MID_LABEL_PRICESIZE_W = 68;
        //値段Control幅（フォントサイズ１０の値）
        const int HIGH_LABEL_PRICESIZE_W = 78;
        //値段Control高さ以下（フォントサイズ８．５の値）
        const int MIN_LABEL_PRICESIZE_H = 13;
        //値段Control高さ以下（フォントサイズ９の値）
        const int MID_LABEL_PRICESIZE_H = 14;
        //値段Control高さ以下（フォントサイズ１０の値）
        const int HIGH_LABEL_PRICESIZE_H = 15;
        //フォント名
        const string FONT_NAME = "MS UI Gothic";

        const int DEFAULT_CTL_SIZEW = 330;
        const int DEFAULT_CTL_SIZEH = 232;

        //通常モード定数
        const int DATA_TOP_MARGIN = 30;
        //通常モードラベル幅（フォントサイズ１０）
        const int LABEL_W_FONT10 = 78;
        //通常モードハイライト幅（フォントサイズ１０）
        const int CMB_W_FONT10 = 62;
        //通常モードラベル幅（フォントサイズ１５）
        const int LABEL_W_FONT15 = 125;
        //通常モードハイライト幅（フォントサイズ１５）
        const int CMB_W_FONT15 = 75;
        #region 変数宣言
        //Labelコントロール
        private System.Windows.Forms.Label lblCurrentPriceName;     //最新値Label
        private System.Windows.Forms.Label lblCurrentPriceTimeName; //最新値時刻名Labe
        private System.Windows.Forms.Label lblGetTimeName;          //気配値受信時刻名Label
        private System.Windows.Forms.Label lblGetTime;              //気配値受信時刻Label
		/// <summary>
		/// DropDownList style, so a month can only be picked from the items SetCmbContractMonth
		/// adds and cannot be typed.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbContractMonth;     //限ラベルコンボボックス
        private System.Windows.Forms.Label lblContractMonth;        //限ラベルLabel
        private System.Windows.Forms.Label lblStockName;            //限月銘柄名
        private System.Windows.Forms.Label lblCurrentPrice;         //最新値
        private System.Windows.Forms.Label lblCurrentPriceTime;     //最新値時刻
        private System.Windows.Forms.Label lblPriceH;               //高ラベル
        private System.Windows.Forms.Label lblPriceHName;           //高ラベル名
        private System.Windows.Forms.Label lblPriceL;               //安ラベル
        private System.Windows.Forms.Label lblPriceLName;           //安ラベル名
        private System.Windows.Forms.Label lblContractMonthName;    //限月ラベル名
        private System.Windows.Forms.Label lblKehaiFlag;            //気配不足フラグラベル
        private System.Windows.Forms.Label lblPriceTitle;           //値段
        private System.Windows.Forms.Label lblBuyCount1;            //買注文枚数1
        private System.Windows.Forms.Label lblBuyCount2;            //買注文枚数2
        private System.Windows.Forms.Label lblSaleCount3;           //売注文枚数3
        private System.Windows.Forms.Label lblSaleCount2;           //売注文枚数2
        private System.Windows.Forms.Label lblSaleCount1;           //売注文枚数1
        private System.Windows.Forms.Label lblBuyPrice2;            //買値段2
        private System.Windows.Forms.Label lblBuyPrice1;            //買値段1
        private System.Windows.Forms.Label lblSalePrice3;           //売値段3
        private System.Windows.Forms.Label lblSalePrice2;           //売値段2
        private System.Windows.Forms.Label lblSalePrice1;           //売値段1
		/// <summary>
		/// Levels 4 and 5 extend each side of the book: in both layout methods sale level 5 is the
		/// top row and sale level 1 the last row above ctlBasePrice, while buy level 1 is the first
		/// row below it and buy level 5 the bottom row.
		/// </summary>
		private System.Windows.Forms.Label lblSalePrice4;
		private System.Windows.Forms.Label lblSaleCount4;
		private System.Windows.Forms.Label lblSalePrice5;
		private System.Windows.Forms.Label lblSaleCount5;
		private System.Windows.Forms.Label lblBuyPrice3;
		private System.Windows.Forms.Label lblBuyCount3;
		private System.Windows.Forms.Label lblBuyPrice4;
		private System.Windows.Forms.Label lblBuyCount4;
		private System.Windows.Forms.Label lblBuyPrice5;
		private System.Windows.Forms.Label lblBuyCount5;
		//線ラベル
        private System.Windows.Forms.Label lblLine;                 //線ラベル
        //ユーザーControl
        private PfKehaiLineControl ctlKehaiLine;                    //線Label
        /// <summary>
        /// Frame around the base price that separates the sale rows from the buy rows; layout makes
        /// it one row plus 9 pixels high, and the buy rows start at its bottom edge.
        /// </summary>
        private PfKehaiLineControl ctlBasePrice;                    //基準値フレームLabel
        /// <summary>
        /// Column titles; both layout methods place them 8 pixels below the top of ctlKehaiLine,
        /// and lblLine goes 10 pixels below the sale title.
        /// </summary>
        private System.Windows.Forms.Label lblSaleCountTitle;
        private System.Windows.Forms.Label lblBuyCountTitle;
		//デリゲートイベント
        private CmbConMonthSelectedIndexChangedEventHandler et;

        //代理人
        public event CmbConMonthSelectedIndexChangedEventHandler CmbContractMonthSelectedIndexChanged
        {
            // Handlers are kept in the private delegate et, so
            // CmbContractMonth_SelectedIndexChanged can test for subscribers before it updates
            // mConMonthIndex.
            add { et += value; }
            remove { et -= value; }
        }
        #endregion
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        //表示モード
        private int mViewMode = 0;
        //限月
        private System.Collections.ArrayList mConMonth = new System.Collections.ArrayList();
        //限月の位置
        private int mConMonthIndex = 0;
        //銘柄名
        private string mStockName = "";
        //フォントサイズ（見え方を重視する為、サイズ変更時計算を保持する）
        private float mSaveFontSize = MID_FONT_SIZE;
        /// <summary>
        /// 表示モードプロパティ
        /// </summary>
        public int ViewMode
        {
            get
            {
                return mViewMode;
            }
            set
            {
                // Storing a mode applies it at once: 0 shows the month label and hides the stock
                // name and drop-down, any other value swaps them and refills the drop-down from
                // ConMonth.
                mViewMode = value;
                InitializeViewMode();
            }
        }
		/// <summary>
		/// 限月プロパティ
		/// </summary>
        public System.Collections.ArrayList ConMonth
        {
            get
            {
                return (mConMonth);
            }
            set
            {
                // Only the drop-down modes rebuild items here; in mode 0 the new list reaches the
                // screen only when ConMonthIndex is next set. In drop-down mode the list must be
                // non-null and hold strings, because SetCmbContractMonth enumerates it with a
                // string cast.
                mConMonth = value;
                if (mViewMode != 0)
                {
                    SetCmbContractMonth();
                }
            }
        }
        /// <summary>
        /// Position in ConMonth, used with different bases by the two modes: the label path reads
        /// mConMonth[value] directly, while the drop-down path selects item value - 1, so a stored
        /// 1 selects the first item and a stored 0 gives SelectedIndex -1, no selection. A value
        /// outside either range throws ArgumentOutOfRangeException.
        /// </summary>
        public int ConMonthIndex
        {
            get
            {
                return (mConMonthIndex);
            }
            set
            {
                mConMonthIndex = value;
                // While the list is null or empty only the field changes; nothing on screen is
                // updated.
                if (mConMonth != null && mConMonth.Count > 0)
                {
                    if (mViewMode == 0)
                    {
                        //通常モード
                        lblContractMonth.Text = FormatContractMonth(mConMonth[mConMonthIndex].ToString());
                    }
                    else
                    {
                        if (cmbContractMonth.Items.Count > 0)
                        {
                            // Setting SelectedIndex in code raises SelectedIndexChanged, so
                            // subscribers of CmbContractMonthSelectedIndexChanged are notified of
                            // this change too, and the handler writes back SelectedIndex + 1, the
                            // same value.
                            cmbContractMonth.SelectedIndex = mConMonthIndex - 1;
                        }
                    }
                }
            }
        }
		/// <summary>
		/// 銘柄名プロパティ
		/// </summary>
        public string StockName
        {
            get
            {
                return (mStockName);
            }
            set
            {
                mStockName = value;
                // An empty name leaves the previous text on the label, although the field itself
                // takes the empty value.
                if (mStockName != "")
                {
                    lblStockName.Text = mStockName;
                }
            }
        }
        /// <summary>
        /// Font size last picked by Ctl_Resize (8.5, 9 or 10); userFont_Ctl_Resize does not update
        /// it, so after a custom-font layout it still holds the earlier size, initially
        /// MID_FONT_SIZE.
        /// </summary>
        public float SaveFontSize
        {
            get
            {
                return (mSaveFontSize);
            }
        }
        #region 初期化
        /// <summary>
        /// Builds the designer layout; labels keep their placeholder texts until InitializeForm
        /// clears them, and their positions are recomputed by the first Resize.
        /// </summary>
        public PfKehaiFControl()
        {
            // この呼び出しは、Windows.Forms コンポーネント デザイナで必要とされます。
            InitializeComponent();
        }
		/// <summary>
		/// 使用されているすべてのリソースをクリーンアップします。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released by
            // base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates every child control at fixed positions for a 420 by 282 control and hooks the
        /// drop-down's SelectedIndexChanged and the control's Resize. The coordinates are starting
        /// values only: both layout methods overwrite the sizes and positions of the book and
        /// header labels. ctlKehaiLine is added last, so it is lowest in the z-order and the labels
        /// draw on top of it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCurrentPriceName = new System.Windows.Forms.Label();
            this.lblCurrentPriceTimeName = new System.Windows.Forms.Label();
            this.lblKehaiFlag = new System.Windows.Forms.Label();
            this.lblCurrentPrice = new System.Windows.Forms.Label();
            this.lblCurrentPriceTime = new System.Windows.Forms.Label();
            this.lblGetTimeName = new System.Windows.Forms.Label();
            this.lblGetTime = new System.Windows.Forms.Label();
			this.cmbContractMonth = new System.Windows.Forms.ComboBox();
            this.lblContractMonth = new System.Windows.Forms.Label();
            this.lblContractMonthName = new System.Windows.Forms.Label();
            this.lblStockName = new System.Windows.Forms.Label();
            this.lblPriceH = new System.Windows.Forms.Label();
            this.lblPriceHName = new System.Windows.Forms.Label();
            this.lblPriceL = new System.Windows.Forms.Label();
            this.lblPriceLName = new System.Windows.Forms.Label();
            this.lblSaleCountTitle = new System.Windows.Forms.Label();
            this.lblPriceTitle = new System.Windows.Forms.Label();
            this.lblBuyCountTitle = new System.Windows.Forms.Label();
            this.lblBuyCount1 = new System.Windows.Forms.Label();
            this.lblBuyCount2 = new System.Windows.Forms.Label();
            this.lblSaleCount3 = new System.Windows.Forms.Label();
            this.lblSaleCount2 = new System.Windows.Forms.Label();
            this.lblSaleCount1 = new System.Windows.Forms.Label();
            this.lblBuyPrice2 = new System.Windows.Forms.Label();
            this.lblBuyPrice1 = new System.Windows.Forms.Label();
            this.lblSalePrice3 = new System.Windows.Forms.Label();
            this.lblSalePrice2 = new System.Windows.Forms.Label();
            this.lblSalePrice1 = new System.Windows.Forms.Label();
            this.ctlBasePrice = new Dorriren.Profit.PfKehaiLineControl();
            this.ctlKehaiLine = new Dorriren.Profit.PfKehaiLineControl();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblSalePrice4 = new System.Windows.Forms.Label();
            this.lblSaleCount4 = new System.Windows.Forms.Label();
            this.lblSalePrice5 = new System.Windows.Forms.Label();
            this.lblSaleCount5 = new System.Windows.Forms.Label();
            this.lblBuyPrice3 = new System.Windows.Forms.Label();
            this.lblBuyCount3 = new System.Windows.Forms.Label();
            this.lblBuyPrice4 = new System.Windows.Forms.Label();
            this.lblBuyCount4 = new System.Windows.Forms.Label();
            this.lblBuyPrice5 = new System.Windows.Forms.Label();
            this.lblBuyCount5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
            // 
            // lblCurrentPriceName
            // 
            this.lblCurrentPriceName.AutoSize = true;
            this.lblCurrentPriceName.BackColor = System.Drawing.Color.White;
            this.lblCurrentPriceName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCurrentPriceName.Location = new System.Drawing.Point(2, 20);
            this.lblCurrentPriceName.Name = "lblCurrentPriceName";
            this.lblCurrentPriceName.Size = new System.Drawing.Size(48, 12);
            this.lblCurrentPriceName.TabIndex = 0;
            this.lblCurrentPriceName.Text = "最新値：";
            this.lblCurrentPriceName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCurrentPriceTimeName
            // 
            this.lblCurrentPriceTimeName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCurrentPriceTimeName.AutoSize = true;
            this.lblCurrentPriceTimeName.BackColor = System.Drawing.Color.White;
            this.lblCurrentPriceTimeName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCurrentPriceTimeName.Location = new System.Drawing.Point(274, 20);
            this.lblCurrentPriceTimeName.Name = "lblCurrentPriceTimeName";
            this.lblCurrentPriceTimeName.Size = new System.Drawing.Size(72, 12);
            this.lblCurrentPriceTimeName.TabIndex = 1;
            this.lblCurrentPriceTimeName.Text = "最新値時刻：";
            this.lblCurrentPriceTimeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblKehaiFlag
            // 
            this.lblKehaiFlag.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblKehaiFlag.AutoSize = true;
            this.lblKehaiFlag.BackColor = System.Drawing.Color.White;
            this.lblKehaiFlag.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKehaiFlag.Location = new System.Drawing.Point(162, 21);
            this.lblKehaiFlag.Name = "lblKehaiFlag";
            this.lblKehaiFlag.Size = new System.Drawing.Size(87, 14);
            this.lblKehaiFlag.TabIndex = 2;
            this.lblKehaiFlag.Text = "注文不足気配";
            this.lblKehaiFlag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCurrentPrice
            // 
            this.lblCurrentPrice.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCurrentPrice.AutoSize = true;
            this.lblCurrentPrice.BackColor = System.Drawing.Color.White;
            this.lblCurrentPrice.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCurrentPrice.Location = new System.Drawing.Point(66, 20);
            this.lblCurrentPrice.Name = "lblCurrentPrice";
            this.lblCurrentPrice.Size = new System.Drawing.Size(92, 14);
            this.lblCurrentPrice.TabIndex = 3;
            this.lblCurrentPrice.Text = "lblCurrentPrice";
            // 
            // lblCurrentPriceTime
            // 
            this.lblCurrentPriceTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrentPriceTime.AutoSize = true;
            this.lblCurrentPriceTime.BackColor = System.Drawing.Color.White;
            this.lblCurrentPriceTime.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCurrentPriceTime.Location = new System.Drawing.Point(364, 20);
            this.lblCurrentPriceTime.Name = "lblCurrentPriceTime";
            this.lblCurrentPriceTime.Size = new System.Drawing.Size(57, 14);
            this.lblCurrentPriceTime.TabIndex = 4;
            this.lblCurrentPriceTime.Text = "hh:mm:ss";
            this.lblCurrentPriceTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGetTimeName
            // 
            this.lblGetTimeName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblGetTimeName.AutoSize = true;
            this.lblGetTimeName.BackColor = System.Drawing.Color.White;
            this.lblGetTimeName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGetTimeName.Location = new System.Drawing.Point(250, 3);
            this.lblGetTimeName.Name = "lblGetTimeName";
            this.lblGetTimeName.Size = new System.Drawing.Size(97, 12);
            this.lblGetTimeName.TabIndex = 7;
            this.lblGetTimeName.Text = "気配値受信時刻：";
            this.lblGetTimeName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGetTime
            // 
            this.lblGetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGetTime.AutoSize = true;
            this.lblGetTime.BackColor = System.Drawing.Color.White;
            this.lblGetTime.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGetTime.Location = new System.Drawing.Point(364, 3);
            this.lblGetTime.Name = "lblGetTime";
            this.lblGetTime.Size = new System.Drawing.Size(57, 14);
            this.lblGetTime.TabIndex = 8;
            this.lblGetTime.Text = "hh:mm:ss";
            this.lblGetTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
			// cmbContractMonth
			// 
            this.cmbContractMonth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbContractMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContractMonth.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cmbContractMonth.Location = new System.Drawing.Point(178, 0);
            this.cmbContractMonth.Name = "cmbContractMonth";
            this.cmbContractMonth.Size = new System.Drawing.Size(PfKehaiFControl.CMB_W_FONT10, 21);
            this.cmbContractMonth.TabIndex = 9;
            this.cmbContractMonth.SelectedIndexChanged += new System.EventHandler(this.CmbContractMonth_SelectedIndexChanged);
            // 
            // lblContractMonth
            // 
            this.lblContractMonth.AutoSize = true;
            this.lblContractMonth.BackColor = System.Drawing.Color.White;
            this.lblContractMonth.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblContractMonth.Location = new System.Drawing.Point(PfKehaiFControl.MIN_LABEL_PRICESIZE_W, 3);
            this.lblContractMonth.Name = "lblContractMonth";
            this.lblContractMonth.Size = new System.Drawing.Size(76, 14);
            this.lblContractMonth.TabIndex = 11;
            this.lblContractMonth.Text = "lblConMonth";
            this.lblContractMonth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContractMonthName
            // 
            this.lblContractMonthName.AutoSize = true;
            this.lblContractMonthName.BackColor = System.Drawing.Color.White;
            this.lblContractMonthName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblContractMonthName.Location = new System.Drawing.Point(2, 3);
            this.lblContractMonthName.Name = "lblContractMonthName";
            this.lblContractMonthName.Size = new System.Drawing.Size(47, 12);
            this.lblContractMonthName.TabIndex = 10;
            this.lblContractMonthName.Text = "限　月 ：";
            this.lblContractMonthName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStockName
            // 
            this.lblStockName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblStockName.AutoSize = true;
            this.lblStockName.BackColor = System.Drawing.Color.White;
            this.lblStockName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStockName.Location = new System.Drawing.Point(66, 3);
            this.lblStockName.Name = "lblStockName";
            this.lblStockName.Size = new System.Drawing.Size(83, 14);
            this.lblStockName.TabIndex = 12;
            this.lblStockName.Text = "lblStockName";
            // 
            // lblPriceH
            // 
            this.lblPriceH.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPriceH.AutoSize = true;
            this.lblPriceH.BackColor = System.Drawing.Color.White;
            this.lblPriceH.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPriceH.Location = new System.Drawing.Point(66, 37);
            this.lblPriceH.Name = "lblPriceH";
            this.lblPriceH.Size = new System.Drawing.Size(PfKehaiFControl.MIN_LABEL_PRICESIZE_W, 14);
            this.lblPriceH.TabIndex = 14;
            this.lblPriceH.Text = "lblPriceH";
            // 
            // lblPriceHName
            // 
            this.lblPriceHName.AutoSize = true;
            this.lblPriceHName.BackColor = System.Drawing.Color.White;
            this.lblPriceHName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPriceHName.Location = new System.Drawing.Point(2, 37);
            this.lblPriceHName.Name = "lblPriceHName";
            this.lblPriceHName.Size = new System.Drawing.Size(47, 12);
            this.lblPriceHName.TabIndex = 13;
            this.lblPriceHName.Text = "高　値 ：";
            this.lblPriceHName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPriceL
            // 
            this.lblPriceL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPriceL.AutoSize = true;
            this.lblPriceL.BackColor = System.Drawing.Color.White;
            this.lblPriceL.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPriceL.Location = new System.Drawing.Point(364, 37);
            this.lblPriceL.Name = "lblPriceL";
            this.lblPriceL.Size = new System.Drawing.Size(55, 14);
            this.lblPriceL.TabIndex = 16;
            this.lblPriceL.Text = "lblPriceL";
            // 
            // lblPriceLName
            // 
            this.lblPriceLName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPriceLName.AutoSize = true;
            this.lblPriceLName.BackColor = System.Drawing.Color.White;
            this.lblPriceLName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPriceLName.Location = new System.Drawing.Point(298, 37);
            this.lblPriceLName.Name = "lblPriceLName";
            this.lblPriceLName.Size = new System.Drawing.Size(47, 12);
            this.lblPriceLName.TabIndex = 15;
            this.lblPriceLName.Text = "安　値 ：";
            this.lblPriceLName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSaleCountTitle
            // 
            this.lblSaleCountTitle.AutoSize = true;
            this.lblSaleCountTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCountTitle.Location = new System.Drawing.Point(24, 64);
            this.lblSaleCountTitle.Name = "lblSaleCountTitle";
            this.lblSaleCountTitle.Size = new System.Drawing.Size(74, 14);
            this.lblSaleCountTitle.TabIndex = 18;
            this.lblSaleCountTitle.Text = "売注文枚数";
            this.lblSaleCountTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPriceTitle
            // 
            this.lblPriceTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPriceTitle.Location = new System.Drawing.Point(176, 64);
            this.lblPriceTitle.Name = "lblPriceTitle";
            this.lblPriceTitle.Size = new System.Drawing.Size(32, 14);
            this.lblPriceTitle.TabIndex = 19;
            this.lblPriceTitle.Text = "値段";
            this.lblPriceTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBuyCountTitle
            // 
            this.lblBuyCountTitle.AutoSize = true;
            this.lblBuyCountTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCountTitle.Location = new System.Drawing.Point(288, 64);
            this.lblBuyCountTitle.Name = "lblBuyCountTitle";
            this.lblBuyCountTitle.Size = new System.Drawing.Size(74, 14);
            this.lblBuyCountTitle.TabIndex = 20;
            this.lblBuyCountTitle.Text = "買注文枚数";
            this.lblBuyCountTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBuyCount1
            // 
            this.lblBuyCount1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCount1.Location = new System.Drawing.Point(280, 192);
            this.lblBuyCount1.Name = "lblBuyCount1";
            this.lblBuyCount1.Size = new System.Drawing.Size(83, 16);
            this.lblBuyCount1.TabIndex = 21;
            this.lblBuyCount1.Text = "lblBuyCount1";
            this.lblBuyCount1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyCount2
            // 
            this.lblBuyCount2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCount2.Location = new System.Drawing.Point(280, 208);
            this.lblBuyCount2.Name = "lblBuyCount2";
            this.lblBuyCount2.Size = new System.Drawing.Size(83, 16);
            this.lblBuyCount2.TabIndex = 22;
            this.lblBuyCount2.Text = "lblBuyCount2";
            this.lblBuyCount2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleCount3
            // 
            this.lblSaleCount3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCount3.Location = new System.Drawing.Point(24, 120);
            this.lblSaleCount3.Name = "lblSaleCount3";
            this.lblSaleCount3.Size = new System.Drawing.Size(86, 16);
            this.lblSaleCount3.TabIndex = 26;
            this.lblSaleCount3.Text = "lblSaleCount3";
            this.lblSaleCount3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleCount2
            // 
            this.lblSaleCount2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCount2.Location = new System.Drawing.Point(24, 136);
            this.lblSaleCount2.Name = "lblSaleCount2";
            this.lblSaleCount2.Size = new System.Drawing.Size(86, 16);
            this.lblSaleCount2.TabIndex = 25;
            this.lblSaleCount2.Text = "lblSaleCount2";
            this.lblSaleCount2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleCount1
            // 
            this.lblSaleCount1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCount1.Location = new System.Drawing.Point(24, 152);
            this.lblSaleCount1.Name = "lblSaleCount1";
            this.lblSaleCount1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSaleCount1.Size = new System.Drawing.Size(86, 16);
            this.lblSaleCount1.TabIndex = 24;
            this.lblSaleCount1.Text = "lblSaleCount1";
            this.lblSaleCount1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyPrice2
            // 
            this.lblBuyPrice2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyPrice2.Location = new System.Drawing.Point(152, 208);
            this.lblBuyPrice2.Name = "lblBuyPrice2";
            this.lblBuyPrice2.Size = new System.Drawing.Size(79, 16);
            this.lblBuyPrice2.TabIndex = 28;
            this.lblBuyPrice2.Text = "lblBuyPrice2";
            this.lblBuyPrice2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyPrice1
            // 
            this.lblBuyPrice1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyPrice1.Location = new System.Drawing.Point(152, 192);
            this.lblBuyPrice1.Name = "lblBuyPrice1";
            this.lblBuyPrice1.Size = new System.Drawing.Size(79, 16);
            this.lblBuyPrice1.TabIndex = 27;
            this.lblBuyPrice1.Text = "lblBuyPrice1";
            this.lblBuyPrice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSalePrice3
            // 
            this.lblSalePrice3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSalePrice3.Location = new System.Drawing.Point(152, 120);
            this.lblSalePrice3.Name = "lblSalePrice3";
            this.lblSalePrice3.Size = new System.Drawing.Size(81, 16);
            this.lblSalePrice3.TabIndex = 32;
            this.lblSalePrice3.Text = "lblSalePrice3";
            this.lblSalePrice3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSalePrice2
            // 
            this.lblSalePrice2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSalePrice2.Location = new System.Drawing.Point(152, 136);
            this.lblSalePrice2.Name = "lblSalePrice2";
            this.lblSalePrice2.Size = new System.Drawing.Size(81, 16);
            this.lblSalePrice2.TabIndex = 31;
            this.lblSalePrice2.Text = "lblSalePrice2";
            this.lblSalePrice2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSalePrice1
            // 
            this.lblSalePrice1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSalePrice1.Location = new System.Drawing.Point(152, 152);
            this.lblSalePrice1.Name = "lblSalePrice1";
            this.lblSalePrice1.Size = new System.Drawing.Size(81, 16);
            this.lblSalePrice1.TabIndex = 30;
            this.lblSalePrice1.Text = "lblSalePrice1";
            this.lblSalePrice1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctlBasePrice
            // 
            this.ctlBasePrice.BackColor = System.Drawing.Color.White;
            this.ctlBasePrice.Location = new System.Drawing.Point(152, 168);
            this.ctlBasePrice.Name = "ctlBasePrice";
            this.ctlBasePrice.Size = new System.Drawing.Size(80, 24);
            this.ctlBasePrice.TabIndex = 37;
            // 
            // ctlKehaiLine
            // 
            this.ctlKehaiLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlKehaiLine.BackColor = System.Drawing.Color.White;
            this.ctlKehaiLine.Location = new System.Drawing.Point(0, 56);
            this.ctlKehaiLine.Name = "ctlKehaiLine";
            this.ctlKehaiLine.Size = new System.Drawing.Size(416, 222);
            this.ctlKehaiLine.TabIndex = 37;
            // 
            // lblLine
            // 
            this.lblLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLine.BackColor = System.Drawing.Color.Blue;
            this.lblLine.Location = new System.Drawing.Point(1, 80);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(415, 1);
            this.lblLine.TabIndex = 38;
            // 
            // lblSalePrice4
            // 
            this.lblSalePrice4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSalePrice4.Location = new System.Drawing.Point(152, 104);
            this.lblSalePrice4.Name = "lblSalePrice4";
            this.lblSalePrice4.Size = new System.Drawing.Size(81, 16);
            this.lblSalePrice4.TabIndex = 40;
            this.lblSalePrice4.Text = "lblSalePrice4";
            this.lblSalePrice4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleCount4
            // 
            this.lblSaleCount4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCount4.Location = new System.Drawing.Point(24, 104);
            this.lblSaleCount4.Name = "lblSaleCount4";
            this.lblSaleCount4.Size = new System.Drawing.Size(86, 16);
            this.lblSaleCount4.TabIndex = 39;
            this.lblSaleCount4.Text = "lblSaleCount4";
            this.lblSaleCount4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSalePrice5
            // 
            this.lblSalePrice5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSalePrice5.Location = new System.Drawing.Point(152, 88);
            this.lblSalePrice5.Name = "lblSalePrice5";
            this.lblSalePrice5.Size = new System.Drawing.Size(81, 16);
            this.lblSalePrice5.TabIndex = 42;
            this.lblSalePrice5.Text = "lblSalePrice5";
            this.lblSalePrice5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSaleCount5
            // 
            this.lblSaleCount5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSaleCount5.Location = new System.Drawing.Point(24, 88);
            this.lblSaleCount5.Name = "lblSaleCount5";
            this.lblSaleCount5.Size = new System.Drawing.Size(86, 16);
            this.lblSaleCount5.TabIndex = 41;
            this.lblSaleCount5.Text = "lblSaleCount5";
            this.lblSaleCount5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyPrice3
            // 
            this.lblBuyPrice3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyPrice3.Location = new System.Drawing.Point(152, 224);
            this.lblBuyPrice3.Name = "lblBuyPrice3";
            this.lblBuyPrice3.Size = new System.Drawing.Size(79, 16);
            this.lblBuyPrice3.TabIndex = 29;
            this.lblBuyPrice3.Text = "lblBuyPrice3";
            this.lblBuyPrice3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyCount3
            // 
            this.lblBuyCount3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCount3.Location = new System.Drawing.Point(280, 224);
            this.lblBuyCount3.Name = "lblBuyCount3";
            this.lblBuyCount3.Size = new System.Drawing.Size(83, 16);
            this.lblBuyCount3.TabIndex = 23;
            this.lblBuyCount3.Text = "lblBuyCount3";
            this.lblBuyCount3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyPrice4
            // 
            this.lblBuyPrice4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyPrice4.Location = new System.Drawing.Point(152, 240);
            this.lblBuyPrice4.Name = "lblBuyPrice4";
            this.lblBuyPrice4.Size = new System.Drawing.Size(79, 16);
            this.lblBuyPrice4.TabIndex = 44;
            this.lblBuyPrice4.Text = "lblBuyPrice4";
            this.lblBuyPrice4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyCount4
            // 
            this.lblBuyCount4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCount4.Location = new System.Drawing.Point(280, 240);
            this.lblBuyCount4.Name = "lblBuyCount4";
            this.lblBuyCount4.Size = new System.Drawing.Size(83, 16);
            this.lblBuyCount4.TabIndex = 43;
            this.lblBuyCount4.Text = "lblBuyCount4";
            this.lblBuyCount4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyPrice5
            // 
            this.lblBuyPrice5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyPrice5.Location = new System.Drawing.Point(152, 256);
            this.lblBuyPrice5.Name = "lblBuyPrice5";
            this.lblBuyPrice5.Size = new System.Drawing.Size(79, 16);
            this.lblBuyPrice5.TabIndex = 46;
            this.lblBuyPrice5.Text = "lblBuyPrice5";
            this.lblBuyPrice5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyCount5
            // 
            this.lblBuyCount5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBuyCount5.Location = new System.Drawing.Point(280, 256);
            this.lblBuyCount5.Name = "lblBuyCount5";
            this.lblBuyCount5.Size = new System.Drawing.Size(83, 16);
            this.lblBuyCount5.TabIndex = 45;
            this.lblBuyCount5.Text = "lblBuyCount5";
            this.lblBuyCount5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PfKehaiFControl
            // 
            this.Controls.Add(this.lblBuyPrice5);
            this.Controls.Add(this.lblBuyCount5);
            this.Controls.Add(this.lblBuyPrice4);
            this.Controls.Add(this.lblBuyCount4);
            this.Controls.Add(this.lblSalePrice5);
            this.Controls.Add(this.lblSaleCount5);
            this.Controls.Add(this.lblSalePrice4);
            this.Controls.Add(this.lblSaleCount4);
            this.Controls.Add(this.lblKehaiFlag);
            this.Controls.Add(this.lblSalePrice3);
            this.Controls.Add(this.lblSalePrice2);
            this.Controls.Add(this.lblSalePrice1);
            this.Controls.Add(this.ctlBasePrice);
            this.Controls.Add(this.lblBuyPrice1);
            this.Controls.Add(this.lblBuyPrice3);
            this.Controls.Add(this.lblBuyPrice2);
            this.Controls.Add(this.lblBuyCount3);
            this.Controls.Add(this.lblBuyCount2);
            this.Controls.Add(this.lblBuyCount1);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblBuyCountTitle);
            this.Controls.Add(this.lblPriceTitle);
            this.Controls.Add(this.lblSaleCountTitle);
            this.Controls.Add(this.lblPriceL);
            this.Controls.Add(this.lblPriceLName);
            this.Controls.Add(this.lblPriceH);
            this.Controls.Add(this.lblPriceHName);
            this.Controls.Add(this.lblStockName);
            this.Controls.Add(this.lblContractMonth);
            this.Controls.Add(this.lblContractMonthName);
            this.Controls.Add(this.cmbContractMonth);
            this.Controls.Add(this.lblGetTime);
            this.Controls.Add(this.lblGetTimeName);
            this.Controls.Add(this.lblCurrentPriceTime);
            this.Controls.Add(this.lblCurrentPrice);
            this.Controls.Add(this.lblCurrentPriceTimeName);
            this.Controls.Add(this.lblCurrentPriceName);
			this.Controls.Add(this.lblSaleCount3);
			this.Controls.Add(this.lblSaleCount2);
			this.Controls.Add(this.lblSaleCount1);
            this.Controls.Add(this.ctlKehaiLine);
            this.Name = "PfKehaiFControl";
            this.Size = new System.Drawing.Size(420, 282);
			this.Resize += new System.EventHandler(this.Ctl_Resize);
            this.ResumeLayout(false);

        }
        #endregion
		#region 共通メソッド
		/// <summary>
		/// 初期化処理
		/// </summary>
        public void InitializeForm()
        {

            // Clears every value label and the base-price frame text so no designer placeholder
            // stays visible; captions, colors and ViewMode are left as they are. Call it before
            // the first Disp_* calls.
            lblBuyCount1.Text = "";
            lblBuyCount2.Text = "";
            lblBuyCount3.Text = "";
            lblBuyCount4.Text = "";
            lblBuyCount5.Text = "";

            lblBuyPrice1.Text = "";
            lblBuyPrice2.Text = "";
            lblBuyPrice3.Text = "";
            lblBuyPrice4.Text = "";
            lblBuyPrice5.Text = "";

            lblContractMonth.Text = "";

            lblCurrentPrice.Text = "";
            lblCurrentPriceTime.Text = "";
            // A run of spaces instead of an empty string keeps the auto-sized receive-time label
            // some characters wide, so positions computed from its width, such as
            // lblGetTimeName.Left, still leave room for it.
            lblGetTime.Text = "           ";
            lblKehaiFlag.Text = "";
            lblPriceH.Text = "";
            lblPriceL.Text = "";
            lblSaleCount1.Text = "";
            lblSaleCount2.Text = "";
            lblSaleCount3.Text = "";
            lblSaleCount4.Text = "";
            lblSaleCount5.Text = "";

            lblSalePrice1.Text = "";
            lblSalePrice2.Text = "";
            lblSalePrice3.Text = "";
            lblSalePrice4.Text = "";
            lblSalePrice5.Text = "";
            lblStockName.Text = "";

            // Both line controls get empty text; the frame line is switched on so the base-price
            // box stays visible while it is empty.
            ctlBasePrice.Label_Text = "";
            ctlBasePrice.LineVisible = true;
            ctlKehaiLine.Label_Text = "";
        }
		/// <summary>
		/// 表示モード初期化
		/// </summary>
        private void InitializeViewMode()
        {
            // Called from the ViewMode setter and at the end of both layout methods, so every
            // resize re-applies visibility and, in drop-down mode, rebuilds the items and resets
            // the selection from mConMonthIndex. The visibility of lblGetTimeName and
            // lblCurrentPriceTimeName is not set here; Ctl_Resize and userFont_Ctl_Resize set
            // those.
            if (mViewMode == 0)
            {
                //通常モード
                lblContractMonthName.Visible = true;
                lblContractMonth.Visible = true;
                lblStockName.Visible = false;
                cmbContractMonth.Visible = false;
            }
            else
            {
                lblContractMonthName.Visible = false;
                lblContractMonth.Visible = false;
                lblStockName.Visible = true;
                cmbContractMonth.Visible = true;

                SetCmbContractMonth();
            }
        }
        /// <summary>
        /// Rebuilds the drop-down from mConMonth, formatting each entry, then selects item
        /// mConMonthIndex - 1. With an empty list nothing is selected; a null list or a non-string
        /// entry throws while enumerating.
        /// </summary>
        private void SetCmbContractMonth()
        {
            cmbContractMonth.Items.Clear();
            foreach (string cm in mConMonth)
            {
                cmbContractMonth.Items.Add(FormatContractMonth(cm));
            }
            if (cmbContractMonth.Items.Count > 0)
            {
                cmbContractMonth.SelectedIndex = mConMonthIndex - 1;
            }
        }
        /// <summary>
        /// A six-character code becomes its third and fourth characters, a slash, and its last two
        /// characters, for example "123456" becomes "34/56"; null or any other length is returned
        /// unchanged.
        /// </summary>
        private string FormatContractMonth(string cm)
        {
            if (cm != null && cm.Length == 6) cm = cm.Substring(2, 2) + "/" + cm.Substring(4, 2);
            return (cm);
        }
		#endregion
		#region ＰＦイベント
        /// <summary>
        /// Stores the selection one-based, so item 0 becomes mConMonthIndex 1, matching the -1 used
        /// when selecting. The index is written only when the event has subscribers; without them
        /// mConMonthIndex keeps its old value even though the drop-down shows another month.
        /// </summary>
        private void CmbContractMonth_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (et != null)
            {
                mConMonthIndex = cmbContractMonth.SelectedIndex + 1;
                et(this, e);
            }
        }
		#endregion
		#region 画面表示用のメソッド
		/// <summary>
		/// 表示色設定
		/// </summary>
        public void Disp_CtlColor(Color fc, Color bc)
        {
            // Applies the theme colors to the control, the captions, the titles, the drop-down,
            // the month and stock-name labels and both line controls. Price, count, high, low and
            // flag labels are not touched; they take their colors from each Disp_* call.
            this.BackColor = bc;

            cmbContractMonth.ForeColor = fc;
            cmbContractMonth.BackColor = bc;

            lblCurrentPriceName.ForeColor = fc;
            lblCurrentPriceName.BackColor = bc;

            lblCurrentPriceTimeName.ForeColor = fc;
            lblCurrentPriceTimeName.BackColor = bc;

            lblGetTimeName.ForeColor = fc;
            lblGetTimeName.BackColor = bc;

            lblPriceHName.ForeColor = fc;
            lblPriceHName.BackColor = bc;

            lblPriceLName.ForeColor = fc;
            lblPriceLName.BackColor = bc;

            lblContractMonthName.ForeColor = fc;
            lblContractMonthName.BackColor = bc;

            lblContractMonth.ForeColor = fc;
            lblContractMonth.BackColor = bc;

            lblStockName.ForeColor = fc;
            lblStockName.BackColor = bc;

            lblBuyCountTitle.ForeColor = fc;
            lblBuyCountTitle.BackColor = bc;

            lblPriceTitle.ForeColor = fc;
            lblPriceTitle.BackColor = bc;

            lblSaleCountTitle.ForeColor = fc;
            lblSaleCountTitle.BackColor = bc;

            ctlKehaiLine.BackColor = bc;

            ctlBasePrice.BackColor = bc;
            ctlBasePrice.Label_TextBackColor = bc;

            // The receive-time label gets the background color as its text color, so its text
            // blends in until Disp_GetTime sets its own colors.
            lblGetTime.BackColor = bc;
            lblGetTime.ForeColor = bc;
        }
		/// <summary>
		/// ボーダー色設定
		/// </summary>
        public void Disp_BorderColor(Color fc)
        {
            // One color for the book frame, the base-price frame and the one-pixel line under the
            // column titles.
            this.ctlKehaiLine.Line_Color = fc;
            this.ctlBasePrice.Line_Color = fc;
            lblLine.BackColor = fc;
        }
		/// <summary>
		/// 実効受信時刻表示
		/// </summary>
        public void Disp_GetTime(string val, Color fc, Color bc)
        {
            // Each Disp_* writer sets the text and the fore and back color of one label; none of
            // them moves anything, so an auto-sized header label that grows with longer text keeps
            // its left edge and its neighbours stay put until the next layout.
            lblGetTime.Text = val;
            lblGetTime.ForeColor = fc;
            lblGetTime.BackColor = bc;
        }
		/// <summary>
		/// 現在値Label表示
		/// </summary>
        public void Disp_CurrentPrice(string val, Color fc, Color bc)
        {
            lblCurrentPrice.Text = val;
            lblCurrentPrice.ForeColor = fc;
            lblCurrentPrice.BackColor = bc;
        }
		/// <summary>
		/// 現在値時刻Label表示
		/// </summary>
		public void Disp_CurrentPriceTime(string val, Color fc, Color bc)
        {
            lblCurrentPriceTime.Text = val;
            lblCurrentPriceTime.ForeColor = fc;
            lblCurrentPriceTime.BackColor = bc;
        }
        /// <summary>
        /// 現在値時刻Label表示チェック
        /// </summary>
        public void CurrentPriceTimeChkVisible()
        {
            // Hides the time when the current-price text is empty or only whitespace; call it
            // after Disp_CurrentPrice so the two labels agree.
            if (lblCurrentPrice.Text.Trim() == "")
            {
                lblCurrentPriceTime.Visible = false;
            }
            else
            {
                lblCurrentPriceTime.Visible = true;
            }
        }
		/// <summary>
		/// 高値Label表示
		/// </summary>
		public void Disp_PriceH(string val, Color fc, Color bc)
        {
            lblPriceH.Text = val;
            lblPriceH.ForeColor = fc;
            lblPriceH.BackColor = bc;
        }
		/// <summary>
		/// 安値Label挿表示
		/// </summary>
        public void Disp_PriceL(string val, Color fc, Color bc)
        {
            lblPriceL.Text = val;
            lblPriceL.ForeColor = fc;
            lblPriceL.BackColor = bc;
        }
		/// <summary>
		/// 気配不足フラグLabel表示
		/// </summary>
        public void Disp_KehaiFlag(string val, Color fc, Color bc)
        {
            lblKehaiFlag.Text = val;
            lblKehaiFlag.ForeColor = fc;
            lblKehaiFlag.BackColor = bc;
        }
		/// <summary>
		/// 基準値表示
		/// </summary>
        public void Disp_BasePrice(string val, Color fc, Color bc)
        {
            // An empty value keeps the previous base-price text, whereas Disp_CCBK writes any
            // value; the frame line is turned on, and the text back color and the frame back color
            // both take bc.
            if (val != "") ctlBasePrice.Label_Text = val;
            ctlBasePrice.LineVisible = true;
            ctlBasePrice.Label_TextForeColor = fc;
            ctlBasePrice.Label_TextBackColor = bc;
            ctlBasePrice.BackColor = bc;
        }
		/// <summary>
		/// 売値１表示
		/// </summary>
        public void Disp_SalePrice1(string val, Color fc, Color bc)
        {
            // Sale level 1 is the row directly above the base-price frame, the best sale price in
            // the layout order.
            lblSalePrice1.Text = val;
            lblSalePrice1.ForeColor = fc;
            lblSalePrice1.BackColor = bc;
        }
		/// <summary>
		/// 売値２表示
		/// </summary>
        public void Disp_SalePrice2(string val, Color fc, Color bc)
        {
            lblSalePrice2.Text = val;
            lblSalePrice2.ForeColor = fc;
            lblSalePrice2.BackColor = bc;
        }
		/// <summary>
		/// 売値３表示
		/// </summary>
        public void Disp_SalePrice3(string val, Color fc, Color bc)
        {
            lblSalePrice3.Text = val;
            lblSalePrice3.ForeColor = fc;
            lblSalePrice3.BackColor = bc;
        }

		public void Disp_SalePrice4(string val, Color fc, Color bc)
        {
            lblSalePrice4.Text = val;
            lblSalePrice4.ForeColor = fc;
            lblSalePrice4.BackColor = bc;
        }
        public void Disp_SalePrice5(string val, Color fc, Color bc)
        {
            lblSalePrice5.Text = val;
            lblSalePrice5.ForeColor = fc;
            lblSalePrice5.BackColor = bc;
        }
		/// <summary>
		/// 買値１表示
		/// </summary>
        public void Disp_BuyPrice1(string val, Color fc, Color bc)
        {
            // Buy level 1 is the row directly below the base-price frame.
            lblBuyPrice1.Text = val;
            lblBuyPrice1.ForeColor = fc;
            lblBuyPrice1.BackColor = bc;
        }
		/// <summary>
		/// 買値２表示
		/// </summary>
        public void Disp_BuyPrice2(string val, Color fc, Color bc)
        {
            lblBuyPrice2.Text = val;
            lblBuyPrice2.ForeColor = fc;
            lblBuyPrice2.BackColor = bc;
        }
		/// <summary>
		/// 買値３表示
		/// </summary>
		public void Disp_BuyPrice3(string val, Color fc, Color bc)
        {
            lblBuyPrice3.Text = val;
            lblBuyPrice3.ForeColor = fc;
            lblBuyPrice3.BackColor = bc;
        }
		public void Disp_BuyPrice4(string val, Color fc, Color bc)
        {
            lblBuyPrice4.Text = val;
            lblBuyPrice4.ForeColor = fc;
            lblBuyPrice4.BackColor = bc;
        }
        public void Disp_BuyPrice5(string val, Color fc, Color bc)
        {
            lblBuyPrice5.Text = val;
            lblBuyPrice5.ForeColor = fc;
            lblBuyPrice5.BackColor = bc;
        }
		/// <summary>
		/// 売枚数１表示
		/// </summary>
        public void Disp_SaleCount1(string val, Color fc, Color bc)
        {
            lblSaleCount1.Text = val;
            lblSaleCount1.ForeColor = fc;
            lblSaleCount1.BackColor = bc;
        }
		/// <summary>
		/// 売枚数２表示
		/// </summary>
        public void Disp_SaleCount2(string val, Color fc, Color bc)
        {
            lblSaleCount2.Text = val;
            lblSaleCount2.ForeColor = fc;
            lblSaleCount2.BackColor = bc;
        }
		/// <summary>
		/// 売枚数３表示
		/// </summary>
        public void Disp_SaleCount3(string val, Color fc, Color bc)
        {
            lblSaleCount3.Text = val;
            lblSaleCount3.ForeColor = fc;
            lblSaleCount3.BackColor = bc;
        }
		public void Disp_SaleCount4(string val, Color fc, Color bc)
        {
            lblSaleCount4.Text = val;
            lblSaleCount4.ForeColor = fc;
            lblSaleCount4.BackColor = bc;
        }
        public void Disp_SaleCount5(string val, Color fc, Color bc)
        {
            lblSaleCount5.Text = val;
            lblSaleCount5.ForeColor = fc;
            lblSaleCount5.BackColor = bc;
        }
		/// <summary>
		/// 買枚数１表示
		/// </summary>
        public void Disp_BuyCount1(string val, Color fc, Color bc)
        {
            lblBuyCount1.Text = val;
            lblBuyCount1.ForeColor = fc;
            lblBuyCount1.BackColor = bc;
        }
		/// <summary>
		/// 買枚数２表示
		/// </summary>
        public void Disp_BuyCount2(string val, Color fc, Color bc)
        {
            lblBuyCount2.Text = val;
            lblBuyCount2.ForeColor = fc;
            lblBuyCount2.BackColor = bc;
        }
		/// <summary>
		/// 買枚数３表示
		/// </summary>
		public void Disp_BuyCount3(string val, Color fc, Color bc)
        {
            lblBuyCount3.Text = val;
            lblBuyCount3.ForeColor = fc;
            lblBuyCount3.BackColor = bc;
        }
        public void Disp_BuyCount4(string val, Color fc, Color bc)
        {
            lblBuyCount4.Text = val;
            lblBuyCount4.ForeColor = fc;
            lblBuyCount4.BackColor = bc;
        }
        public void Disp_BuyCount5(string val, Color fc, Color bc)
        {
            lblBuyCount5.Text = val;
            lblBuyCount5.ForeColor = fc;
            lblBuyCount5.BackColor = bc;
        }
        public void Disp_CCBK(string val, Color fc, Color bc)
        {
            // Same styling as Disp_BasePrice, but the text is written even when empty, which
            // clears the base-price frame.
            string strWork = val;
            ctlBasePrice.Label_Text = val;
            ctlBasePrice.LineVisible = true;
            ctlBasePrice.Label_TextForeColor = fc;
            ctlBasePrice.Label_TextBackColor = bc;
            ctlBasePrice.BackColor = bc;

        }
		/// <summary>
		/// Lays the control out for its current width with one of three fixed font sizes. Every
		/// label gets a new font, the book rows a fixed width and a row height, and all positions
		/// are derived from label sizes and the width of ctlKehaiLine, which follows the control
		/// through its Left and Right anchors. Assigning this.Height near the end raises Resize
		/// again; the nested pass sees the same width and fonts, so it yields the same height and
		/// ends. While DPfMainView.FontMode is true it returns at once, keeping the layout from
		/// userFont_Ctl_Resize.
		/// </summary>
		private void Ctl_Resize(object sender, System.EventArgs e)
        {
            //フォント変更モードチェック
            if (DPfMainView.FontMode == true) return;

            float cFontSize = HIGH_FONT_SIZE;
            int PriceSizeW = HIGH_LABEL_PRICESIZE_W;
            // Count columns reuse the price width constant, so counts and prices are equally wide;
            // PriceSizePH is the row height.
            int PriceSizeH = HIGH_LABEL_PRICESIZE_W;
            int PriceSizePH = HIGH_LABEL_PRICESIZE_H;

            // Width bands: up to 235 pixels gives 8.5 pt with 56-pixel columns and 13-pixel rows,
            // 236 to 250 gives 9 pt with 68 and 14, anything wider gives 10 pt with 78 and 15. In
            // the two narrow bands the time captions are shown only in mode 0.
            if (this.Width <= 235)
            {
                //フォント小
                cFontSize = MIN_FONT_SIZE;
                PriceSizeW = MIN_LABEL_PRICESIZE_W;
                PriceSizeH = MIN_LABEL_PRICESIZE_W;
                PriceSizePH = MIN_LABEL_PRICESIZE_H;

                if (mViewMode == 0)
                {
                    lblGetTimeName.Visible = true;
                    lblCurrentPriceTimeName.Visible = true;
                }
                else
                {
                    lblGetTimeName.Visible = false;
                    lblCurrentPriceTimeName.Visible = false;
                }
            }
            else if (this.Width <= 250)
            {
                //フォント中
                cFontSize = MID_FONT_SIZE;
                PriceSizeW = MID_LABEL_PRICESIZE_W;
                PriceSizeH = MID_LABEL_PRICESIZE_W;
                PriceSizePH = MID_LABEL_PRICESIZE_H;

                if (mViewMode == 0)
                {
                    lblGetTimeName.Visible = true;
                    lblCurrentPriceTimeName.Visible = true;
                }
                else
                {
                    lblGetTimeName.Visible = false;
                    lblCurrentPriceTimeName.Visible = false;
                }
            }
            else
            {
                //フォント大
                cFontSize = HIGH_FONT_SIZE;
                PriceSizeW = HIGH_LABEL_PRICESIZE_W;
                PriceSizeH = HIGH_LABEL_PRICESIZE_W;
                PriceSizePH = HIGH_LABEL_PRICESIZE_H;

                // The wide band shows both time captions in every mode.
                lblGetTimeName.Visible = true;
                lblCurrentPriceTimeName.Visible = true;
            }

            //現在値取得用にフォントサイズ計算結果を保持する
            mSaveFontSize = cFontSize;

            //限月以外は全角文字用フォントサイズに１点引く
            lblStockName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            // The drop-down, month, time and price value labels keep the full size while captions
            // and titles use one point less, so the middle band uses 9 pt and 8 pt.
            cmbContractMonth.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblContractMonthName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblContractMonth.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblGetTimeName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblGetTime.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);

            lblCurrentPriceName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblCurrentPrice.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblKehaiFlag.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblCurrentPriceTimeName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblCurrentPriceTime.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblPriceHName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblPriceH.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblPriceLName.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblPriceL.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);

            lblBuyCountTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblPriceTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);
            lblSaleCountTitle.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize - 1, System.Drawing.FontStyle.Regular);

            // The base-price frame takes the size as a number rather than a Font.
            ctlBasePrice.Label_TextFont = cFontSize;
            lblBuyCount1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyCount2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyCount3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyCount4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyCount5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyPrice1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyPrice2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyPrice3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyPrice4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblBuyPrice5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSaleCount1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSaleCount2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSaleCount3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSaleCount4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSaleCount5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSalePrice1.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSalePrice2.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSalePrice3.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSalePrice4.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            lblSalePrice5.Font = new System.Drawing.Font(PfKehaiFControl.FONT_NAME, cFontSize, System.Drawing.FontStyle.Regular);
            // A row is higher than its font: a label draws no text that does not fit (here another
            // font stands in for FONT_NAME).
            PriceSizePH = Math.Max(PriceSizePH, lblSalePrice1.Font.Height + 1);

            // These sizes use PriceSizePH after the Math.Max above: if the 10 pt font had a Height
            // of 16, rows would be 17 pixels high instead of 15.
            lblPriceTitle.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice1.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice2.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice3.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice4.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice5.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);

            lblSaleCount1.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblSaleCount2.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblSaleCount3.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblSaleCount4.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblSaleCount5.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);

            lblBuyPrice1.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice2.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice3.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice4.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice5.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);

            lblBuyCount1.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblBuyCount2.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblBuyCount3.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblBuyCount4.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);
            lblBuyCount5.Size = new System.Drawing.Size(PriceSizeH, PriceSizePH);

            // The frame is 9 pixels taller than a row; with 15-pixel rows it is 24 high, the same
            // as the designer height.
            ctlBasePrice.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH + 9);

            // Ten rows, the frame, the title margin and 5 pixels: with 15-pixel rows this is 30 +
            // 150 + 24 + 5 = 209. It has to be set before this.Height is derived from it below;
            // the same value is assigned again after the rows are placed.
            ctlKehaiLine.Height = PfKehaiFControl.DATA_TOP_MARGIN + (PriceSizePH * 10) + ctlBasePrice.Height + 5;

            // The drop-down keeps the 10 pt width in every band.
            cmbContractMonth.Size = new System.Drawing.Size(PfKehaiFControl.CMB_W_FONT10, 21);

            // Header labels chain from left to right: each value starts where its caption ends,
            // and each right-hand caption ends where its value starts, so the caption widths after
            // the font change set the gaps.
            lblContractMonth.Left = lblContractMonthName.Left + lblContractMonthName.Width;

            // lblGetTime itself is not moved here; it keeps its Top and Right anchored position,
            // and the time column lines up with it.
            lblGetTimeName.Left = lblGetTime.Left - lblGetTimeName.Width;

            lblCurrentPriceName.Location = new System.Drawing.Point(lblContractMonth.Left - lblCurrentPriceName.Width, lblContractMonthName.Top + lblContractMonthName.Height + 2);

            lblCurrentPrice.Location = new System.Drawing.Point(lblCurrentPriceName.Left + lblCurrentPriceName.Width, lblCurrentPriceName.Top);

            lblCurrentPriceTime.Location = new System.Drawing.Point(lblGetTime.Left, lblGetTimeName.Top + lblGetTimeName.Height + 2);

            lblCurrentPriceTimeName.Location = new System.Drawing.Point(lblCurrentPriceTime.Left - lblCurrentPriceTimeName.Width, lblCurrentPriceTime.Top);

            lblPriceHName.Location = new System.Drawing.Point(lblContractMonth.Left - lblPriceHName.Width, lblCurrentPriceName.Top + lblCurrentPriceName.Height + 2);

            lblPriceH.Location = new System.Drawing.Point(lblPriceHName.Left + lblPriceHName.Width, lblPriceHName.Top);

            lblPriceL.Location = new System.Drawing.Point(lblCurrentPriceTime.Left, lblPriceH.Top);

            lblPriceLName.Location = new System.Drawing.Point(lblPriceL.Left - lblPriceLName.Width, lblPriceH.Top);

            // The book starts 5 pixels below the high and low row.
            ctlKehaiLine.Top = lblPriceHName.Top + lblPriceH.Height + 5;

            // A 10-pixel margin below the book sets the control's own height.
            this.Height = ctlKehaiLine.Top + ctlKehaiLine.Height + 10;

            // Spare width is split into four equal gaps around three columns: with a 416-pixel
            // book and 78-pixel columns, (416 - 234) / 4 = 45 after integer division, so sale
            // counts start at 45, prices at 78 + 90 = 168 and buy counts at 156 + 135 = 291.
            int WorkWidth = (ctlKehaiLine.Width - (PriceSizeW * 3)) / 4;

            // The first row sits DATA_TOP_MARGIN below the book top, under the titles and the
            // line.
            int setTopPoint = ctlKehaiLine.Top + DATA_TOP_MARGIN;
            //明細ラベル
            lblSaleCountTitle.Location = new Point(WorkWidth, ctlKehaiLine.Top + 8);
            lblPriceTitle.Location = new Point(PriceSizeW + (WorkWidth * 2), ctlKehaiLine.Top + 8);
            // The flag, the drop-down and the stock name take their x from the price column, so
            // they move with it; the stock name ends 5 pixels left of the drop-down.
            this.lblKehaiFlag.Left = lblPriceTitle.Left;
            cmbContractMonth.Left = lblPriceTitle.Left - 5;
            lblStockName.Left = cmbContractMonth.Left - lblStockName.Width - 5;

            lblBuyCountTitle.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), ctlKehaiLine.Top + 8);
            lblLine.Top = ctlKehaiLine.Top + lblSaleCountTitle.Height + 10;

            // Rows are placed by index from setTopPoint: sale levels 5 to 1 in rows 0 to 4, the
            // frame in row 5, and buy levels 1 to 5 in rows 5 to 9 shifted down by the frame
            // height. The frame sits 2 pixels right of the price column.
            lblSalePrice5.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint);
            lblSalePrice4.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + PriceSizePH);
            lblSalePrice3.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 2));
            lblSalePrice2.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 3));
            lblSalePrice1.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 4));
            ctlBasePrice.Location = new Point(PriceSizeW + (WorkWidth * 2) + 2, setTopPoint + (PriceSizePH * 5));
            lblBuyPrice1.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 5) + ctlBasePrice.Height);
            lblBuyPrice2.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 6) + ctlBasePrice.Height);
            lblBuyPrice3.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 7) + ctlBasePrice.Height);
            lblBuyPrice4.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 8) + ctlBasePrice.Height);
            lblBuyPrice5.Location = new Point(PriceSizeW + (WorkWidth * 2), setTopPoint + (PriceSizePH * 9) + ctlBasePrice.Height);

            // Each count uses the same y as the price of its level, so a level reads across one
            // line.
            lblSaleCount5.Location = new Point(WorkWidth, setTopPoint);
            lblSaleCount4.Location = new Point(WorkWidth, setTopPoint + PriceSizePH);
            lblSaleCount3.Location = new Point(WorkWidth, setTopPoint + (PriceSizePH * 2));
            lblSaleCount2.Location = new Point(WorkWidth, setTopPoint + (PriceSizePH * 3));
            lblSaleCount1.Location = new Point(WorkWidth, setTopPoint + (PriceSizePH * 4));

            lblBuyCount1.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), setTopPoint + (PriceSizePH * 5) + ctlBasePrice.Height);
            lblBuyCount2.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), setTopPoint + (PriceSizePH * 6) + ctlBasePrice.Height);
            lblBuyCount3.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), setTopPoint + (PriceSizePH * 7) + ctlBasePrice.Height);
            lblBuyCount4.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), setTopPoint + (PriceSizePH * 8) + ctlBasePrice.Height);
            lblBuyCount5.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), setTopPoint + (PriceSizePH * 9) + ctlBasePrice.Height);

            //救済措置　ユーザコントロールの問題により画面全体がずれることがあるため。

            ctlKehaiLine.Height = PfKehaiFControl.DATA_TOP_MARGIN + (PriceSizePH * 10) + ctlBasePrice.Height + 5;

            // Re-applied after every layout; in drop-down mode this also refills the drop-down and
            // reselects from mConMonthIndex.
            InitializeViewMode();
        }
        /// <summary>
        /// 画面サイズ変更（フォントサイズ個別設定）
        /// </summary>
        public void userFont_Ctl_Resize(System.Drawing.Font userFont)
        {
            // Lays the control out for a caller-supplied font instead of a width band. Column
            // widths come from GetCtlWidth measuring sample text in that font, the row height from
            // the rendered title height, and each row is placed from the previous row's top. Both
            // time captions are always shown and mSaveFontSize is left unchanged. Setting
            // this.Height at the end raises Resize, and Ctl_Resize keeps this layout only while
            // DPfMainView.FontMode is true.
            float cFontSize = userFont.Size;
            System.Drawing.FontFamily cfontFamily = userFont.FontFamily;
            System.Drawing.FontStyle cFontStyle = userFont.Style;

            int PriceSizeW = HIGH_LABEL_PRICESIZE_W;
            int PriceSizePH = HIGH_LABEL_PRICESIZE_H;
            int PriceSizePW = 0;

            GetCtlWidth(userFont, out PriceSizeW, out PriceSizePW);

            // Count columns start from the price width and get 10 more pixels when sized below.
            int PriceSizeH = PriceSizeW;

            lblGetTimeName.Visible = true;
            lblCurrentPriceTimeName.Visible = true;

            //限月以外は全角文字用フォントサイズに１点引く
            lblStockName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            cmbContractMonth.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblContractMonthName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblContractMonth.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblGetTimeName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblGetTime.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);

            lblCurrentPriceName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblCurrentPrice.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblKehaiFlag.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblCurrentPriceTimeName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblCurrentPriceTime.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblPriceHName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblPriceH.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblPriceLName.Font = new System.Drawing.Font(cfontFamily, cFontSize - 1, cFontStyle);
            lblPriceL.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);

            // Unlike Ctl_Resize, the column titles keep the full font size here.
            lblBuyCountTitle.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblPriceTitle.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCountTitle.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);

            // The frame receives the Font object itself rather than a size.
            this.ctlBasePrice.Label_Font = userFont;
            lblBuyCount1.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyCount2.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyCount3.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyCount4.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyCount5.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyPrice1.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyPrice2.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyPrice3.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyPrice4.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblBuyPrice5.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCount1.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCount2.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCount3.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCount4.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSaleCount5.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSalePrice1.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSalePrice2.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSalePrice3.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSalePrice4.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);
            lblSalePrice5.Font = new System.Drawing.Font(cfontFamily, cFontSize, cFontStyle);

            // Row height is 1.4 times the title label height, rounded: a 14-pixel title gives
            // 19.6, so rows are 20 pixels. The title label is auto-sized, so its Height already
            // reflects the new font.
            PriceSizePH = Convert.ToInt32(Math.Round(lblSaleCountTitle.Height * 1.4, 0));

            lblPriceTitle.Size = new System.Drawing.Size(PriceSizeW, lblBuyCountTitle.Height);
            // The drop-down width is the measured month width from GetCtlWidth.
            cmbContractMonth.Width = PriceSizePW;
            lblSalePrice1.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice2.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice3.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice4.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblSalePrice5.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);

            // Counts are 10 pixels wider than prices in this layout.
            lblSaleCount1.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblSaleCount2.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblSaleCount3.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblSaleCount4.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblSaleCount5.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);

            lblBuyPrice1.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice2.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice3.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice4.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);
            lblBuyPrice5.Size = new System.Drawing.Size(PriceSizeW, PriceSizePH);

            lblBuyCount1.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblBuyCount2.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblBuyCount3.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblBuyCount4.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);
            lblBuyCount5.Size = new System.Drawing.Size(PriceSizeH + 10, PriceSizePH);

            // The frame is 2 pixels wider than the price column and placed 1 pixel left of it, so
            // it overhangs each side by one pixel.
            ctlBasePrice.Size = new System.Drawing.Size(PriceSizeW + 2, PriceSizePH + 9);

            // Estimate only; after the rows are placed the height is replaced by the bottom of buy
            // level 5 plus 10.
            ctlKehaiLine.Height = PfKehaiFControl.DATA_TOP_MARGIN + (PriceSizePH * 10) + ctlBasePrice.Height + 5;

            lblContractMonth.Left = lblContractMonthName.Left + lblContractMonthName.Width;

            // The receive time is right-aligned to the control's current width, and the time
            // column and its captions follow from it.
            lblGetTime.Left = this.Width - lblGetTime.Width;

            lblGetTimeName.Left = lblGetTime.Left - lblGetTimeName.Width;

            lblCurrentPriceName.Location = new System.Drawing.Point(lblContractMonth.Left - lblCurrentPriceName.Width, lblContractMonthName.Top + lblContractMonthName.Height + 2);

            lblCurrentPrice.Location = new System.Drawing.Point(lblCurrentPriceName.Left + lblCurrentPriceName.Width, lblCurrentPriceName.Top);

            lblCurrentPriceTime.Location = new System.Drawing.Point(lblGetTime.Left, lblGetTimeName.Top + lblGetTimeName.Height + 2);

            lblCurrentPriceTimeName.Location = new System.Drawing.Point(lblCurrentPriceTime.Left - lblCurrentPriceTimeName.Width, lblCurrentPriceTime.Top);

            lblPriceHName.Location = new System.Drawing.Point(lblContractMonth.Left - lblPriceHName.Width, lblCurrentPriceName.Top + lblCurrentPriceName.Height + 2);

            lblPriceH.Location = new System.Drawing.Point(lblPriceHName.Left + lblPriceHName.Width, lblPriceHName.Top);

            lblPriceL.Location = new System.Drawing.Point(lblCurrentPriceTime.Left, lblPriceH.Top);

            lblPriceLName.Location = new System.Drawing.Point(lblPriceL.Left - lblPriceLName.Width, lblPriceH.Top);

            ctlKehaiLine.Top = lblPriceHName.Top + lblPriceH.Height + 5;

            // Same four-gap split as in Ctl_Resize, with the measured price width.
            int WorkWidth = (ctlKehaiLine.Width - (PriceSizeW * 3)) / 4;

            // Computed for parity with Ctl_Resize; the rows below are stacked from lblLine
            // instead.
            int setTopPoint = ctlKehaiLine.Top + PfKehaiFControl.DATA_TOP_MARGIN;
            //明細ラベル
            lblSaleCountTitle.Location = new Point(WorkWidth, ctlKehaiLine.Top + 8);
            lblPriceTitle.Location = new Point(PriceSizeW + (WorkWidth * 2), ctlKehaiLine.Top + 8);
            this.lblKehaiFlag.Left = lblPriceTitle.Left;
            cmbContractMonth.Left = lblPriceTitle.Left - 5;
            lblStockName.Left = cmbContractMonth.Left - lblStockName.Width - 5;

            lblBuyCountTitle.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), ctlKehaiLine.Top + 8);
            lblLine.Top = ctlKehaiLine.Top + lblSaleCountTitle.Height + 10;

            // Rows start 5 pixels below lblLine and each is one row height below the previous one,
            // so changing one row's top shifts every row after it.
            lblSalePrice5.Location = new Point(PriceSizeW + (WorkWidth * 2), lblLine.Top + lblLine.Height + 5);
            lblSalePrice4.Location = new Point(PriceSizeW + (WorkWidth * 2), lblSalePrice5.Top + PriceSizePH);
            lblSalePrice3.Location = new Point(PriceSizeW + (WorkWidth * 2), lblSalePrice4.Top + PriceSizePH);
            lblSalePrice2.Location = new Point(PriceSizeW + (WorkWidth * 2), lblSalePrice3.Top + PriceSizePH);
            lblSalePrice1.Location = new Point(PriceSizeW + (WorkWidth * 2), lblSalePrice2.Top + PriceSizePH);
            ctlBasePrice.Location = new Point(PriceSizeW + (WorkWidth * 2) - 1, lblSalePrice1.Top + PriceSizePH);

            // Buy rows begin at the frame's bottom edge.
            lblBuyPrice1.Location = new Point(PriceSizeW + (WorkWidth * 2), ctlBasePrice.Top + ctlBasePrice.Height);
            lblBuyPrice2.Location = new Point(PriceSizeW + (WorkWidth * 2), lblBuyPrice1.Top + PriceSizePH);
            lblBuyPrice3.Location = new Point(PriceSizeW + (WorkWidth * 2), lblBuyPrice2.Top + PriceSizePH);
            lblBuyPrice4.Location = new Point(PriceSizeW + (WorkWidth * 2), lblBuyPrice3.Top + PriceSizePH);
            lblBuyPrice5.Location = new Point(PriceSizeW + (WorkWidth * 2), lblBuyPrice4.Top + PriceSizePH);

            lblSaleCount5.Location = new Point(WorkWidth, lblLine.Top + lblLine.Height + 5);
            lblSaleCount4.Location = new Point(WorkWidth, lblSaleCount5.Top + PriceSizePH);
            lblSaleCount3.Location = new Point(WorkWidth, lblSaleCount4.Top + PriceSizePH);
            lblSaleCount2.Location = new Point(WorkWidth, lblSaleCount3.Top + PriceSizePH);
            lblSaleCount1.Location = new Point(WorkWidth, lblSaleCount2.Top + PriceSizePH);

            lblBuyCount1.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), ctlBasePrice.Top + ctlBasePrice.Height);
            lblBuyCount2.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), lblBuyCount1.Top + PriceSizePH);
            lblBuyCount3.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), lblBuyCount2.Top + PriceSizePH);
            lblBuyCount4.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), lblBuyCount3.Top + PriceSizePH);
            lblBuyCount5.Location = new Point((PriceSizeW * 2) + (WorkWidth * 3), lblBuyCount4.Top + PriceSizePH);

            //高さ計算
            this.ctlKehaiLine.Height = lblBuyCount5.Top + lblBuyCount5.Height - ctlKehaiLine.Top + 10;

            //画面Resize
            this.Height = ctlKehaiLine.Top + ctlKehaiLine.Height + 10;

            // Re-applied after the custom layout, as in Ctl_Resize.
            InitializeViewMode();
        }
        /// <summary>
        /// フォントサイズ別に画面幅とコンボボックス限月幅
        /// </summary>
        /// <param name="userFont">フォント変更サイズ</param>
        /// <param name="wCmb">限月幅</param>
        private void GetCtlWidth(Font userFont, out int wPrice, out int wCmb)
        {
            // Measures with a temporary auto-sized Label that is never added to the control:
            // AutoSize resizes it to each text in the given font. The price width is 1.5 times the
            // width of "99,999", rounded, and the drop-down width is the width of "99/99" plus 25;
            // measured widths of 40 and 34 would give 60 and 59.
            Label lblMonth = new Label();
            lblMonth.AutoSize = true;
            lblMonth.Font = userFont;
            lblMonth.Text = "99,999";
            wPrice = Convert.ToInt32(Math.Round((lblMonth.Size.Width * (float)1.5)));
            lblMonth.Text = "99/99";
            wCmb = lblMonth.Size.Width + 25;
        }
		#endregion

        /// <summary>
        /// Signature of the month-selection event; handlers receive this control as sender and the
        /// drop-down's EventArgs.
        /// </summary>
        public delegate void CmbConMonthSelectedIndexChangedEventHandler(object sender, System.EventArgs e);
    }
}
