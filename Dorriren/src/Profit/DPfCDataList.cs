/*
 * Shows the rows of the DataSet table "chartdata" in a spread grid, and prints or previews the
 * rows whose dates fall in a range the user types. The grid can also be copied to the clipboard as
 * comma-separated text. Callers set DataSource, ChStatus, ChartType and ChartHeaderStr and then
 * call RefreshList, which fills mSpread and puts the first and last row dates into the two date
 * boxes. PrintExcute checks the range through ChkDate and ChkPrint, builds a DPrintDocumentEx,
 * adds this form to it and prints or previews it. PrintPage takes that document as its sender and
 * draws each page as title, column header and then DrawRows. The page-to-page state lives in
 * RowCount, mPrintNextRow, mDatCnt and mDecFormat, which are reset on the first page.
 */
namespace Dorriren.Profit {
 using System;
 using System.Collections;
 using System.ComponentModel;
 using System.Data;
 using System.Drawing;
 using System.Drawing.Printing;
 using System.Windows.Forms;
 using Dorriren.Core;
 using System.Data.OleDb;
 using System.Windows.Forms.Design;

 /// <summary>
 /// ﾁｬｰﾄｲﾒｰｼﾞ(生ﾃﾞｰﾀ表示)のﾃﾞｰﾀ一覧を表示するﾌｫｰﾑｸﾗｽ
 /// </summary>
 public class DPfCDataList : System.Windows.Forms.Form, IPrintable {
#region "フィールド"

  // スプレッドの一行の高さ取得で使用する設定値
  private const int kVerticalCellLeeway = 10;

  //印刷時のナンバー列の幅（Twips単位）
  private const Int32 NUMBER_COL_WIDTH = 40;

  //印刷フォントを設定
  private const string PRINT_FONT = "ＭＳ Ｐ明朝";

  // 枠位置
  private const int HEAD_LENGTH = 79;          //1行の文字数
  private const int SPR_TOP_MARGIN = 1;        //　上余白
  private const int SPR_BOTTOM_MARGIN = 72;    //　下余白
  private const int SPR_LEFT_MARGIN = 1;       //　左余白
  private const int SPR_RIGHT_MARGIN = 8;      //　右余白
  /// <summary>
  /// Twips per inch: FormResize divides it by the screen DPI to get twips per pixel, e.g. 1440 / 96
  /// = 15, or 1440 / 120 = 12 with integer division.
  /// </summary>
  private const int TWIPS_BASE = 1440;

  //列幅の比率
  private const double MAX_TEXT_WIDTH = 10;

  private System.Windows.Forms.ErrorProvider errorProvider1;
  /// <summary>
  /// Every method reads the table by the name "chartdata", so the DataSet must contain it before
  /// RefreshList or any printing runs.
  /// </summary>
  private DataSet mDataSource;
  /// <summary>
  /// Supplies the stock name, contract month and type, TradeType and SearchCode; for chart types
  /// 257, 258 and 260 RefreshList casts it to DPfChartSayaFormStatus, so it must be that type then.
  /// </summary>
  private DPfChartFormStatus mChStatus;
  /// <summary>
  /// Only its HeaderFont.Size is read here, to derive the printed row height as size + 10 (a 9 pt
  /// header font gives 19).
  /// </summary>
  private System.Windows.Forms.DataGrid dataGrid1;
  /// <summary>
  /// Printed under the form title, cut into lines of HEAD_LENGTH characters by DrawChartHeaderStr.
  /// </summary>
  private string mChartHeaderStr = "";
  private Button cmdPrint;
  private Button cmdClose;
  private Button cmdPrintPreview;
  private Button cmdCopy;

  //印刷用変数
  private bool mRecievePrintData = false;                       //印刷データ受取済み
  /// <summary>
  /// Print row counter shared across PrintPage calls: the non-drawing pass of DrawRows adds the
  /// rows that fit on each page, and the drawing pass adds one per row drawn; it is zeroed before
  /// the print dialog and on the first page.
  /// </summary>
  public int RowCount = 0;                                     //明細行数
  /// <summary>
  /// Both counts are taken from the DataSet by RefreshList; DataColCnt is the divisor for every
  /// column width in resizing and printing, and printing loops over DataSet columns, not spread
  /// columns.
  /// </summary>
  private int DataRowCnt = 0;                                  //データ件数
  private int DataColCnt = 0;                                  //項目数
  /// <summary>
  /// Chooses how dates are read (type 28 uses column 2 with a two-digit year, others column 1),
  /// whether a second contract is added to the title (257, 258, 260), and which columns skip
  /// decimals (58, 59 in getNeedPoint).
  /// </summary>
  private short mChartType = 0;                                 //チャート種別
  /// <summary>
  /// Recreated at 9 pt for the header and for each row, then possibly replaced with a smaller font
  /// by GetJustFont when a text is too wide.
  /// </summary>
  private Font printFont;
  /// <summary>
  /// PageWidth and PageLeft are copied from MarginBounds on every PrintPage so the line-drawing
  /// helpers can use them without the event args.
  /// </summary>
  private int PageWidth;
  private int PageLeft;

  /// <summary>
  /// Number of spread rows whose date lies in the print range; DrawRows recomputes it on every
  /// call.
  /// </summary>
  private int mPrintRowCnt = 0;                                //印刷データ行数
  /// <summary>
  /// Zero-based DataSet row index where the next page resumes; set only when DrawRows breaks a
  /// page.
  /// </summary>
  private int mPrintNextRow = 0;                              //印刷ページの次の行
  /// <summary>
  /// One-based running number printed in the number column; it keeps counting across pages and is
  /// reset to 1 on the first page.
  /// </summary>
  private int mDatCnt = 1;                                    //印刷ページのデータカウント

  /// <summary>
  /// Number format string for printed values, looked up once per job by getDecimalFormat; "0" means
  /// no decimals, "0.00" two.
  /// </summary>
  private string mDecFormat = "0";                            //小数点以下のフォーマット

  /// <summary>
  /// mTermStartDate and mTermEndDate hold the range as yyyy/MM/dd once ChkDate succeeds, and are
  /// parsed with DateTime.Parse by ChkPrint and DrawRows.
  /// </summary>
  private string mTermStartDate = "";                         //入力された印刷対象日付（開始）
  private string mTermEndDate = "";                           //入力された印刷対象日付（終了）

  //Csv用配列
  private System.Collections.ArrayList mCsvArray = new ArrayList();
  /// <summary>
  /// Cached clipboard text: ClipboardCopy builds it from the spread only while it is empty
  /// (collecting row chunks in mCsvArray first) and reuses it on every later copy.
  /// </summary>
  private string mCsv = "";

  //コンポーネントコレクション
  private System.ComponentModel.Container components = null;
  private Label mTermCaption;
  private TextBox mTermStart;
  private TextBox mTermEnd;
  private Label mTermCaption2;
  private GroupBox mTermGroup;
  /// <summary>
  /// Grid that shows the data; the date-range checks read dates back from its cell texts rather
  /// than from the DataSet.
  /// </summary>
  private AxFPSpread.AxvaSpread mSpread;

#endregion
  /// <summary>印刷データを受け取ります。</summary>
  public bool ReceivePrintData {
    get { return mRecievePrintData; }
  }
  /// <summary>ﾃﾞｰﾀｿｰｽをｾｯﾄします。</summary>
  public DataSet DataSource {
    // Must be set before RefreshList, which reads the table counts and contents from it.
    set { mDataSource = value; }
  }
  /// <summary>チャートフォームステータスをセットします。</summary>
  public DPfChartFormStatus ChStatus {
    set { mChStatus = value; }
  }
  /// <summary>チャートタイプをセットします。</summary>
  public short ChartType {
    set { mChartType = value; }
  }
  /// <summary>チャートヘッダーをセットします。</summary>
  public string ChartHeaderStr {
    set { mChartHeaderStr = value; }
  }


#region "コンストラクタ/デストラクタ"

  /// <summary>
  /// ﾃﾞｰﾀ一覧用のﾌｫｰﾑのｺﾝｽﾄﾗｸﾀ
  /// </summary>
  public DPfCDataList() {
    // InitializeComponent creates mSpread, so it has to run before SpreadInit and before the
    // handlers below touch the spread.
    InitializeComponent();
    SpreadInit();
    //入力された印刷対象日付TextBoxのIMEは常にOFF
    mTermStart.ImeMode = ImeMode.Off;
    // IsDate accepts only ASCII digits and '/', so full-width characters typed with the IME on
    // would always fail validation.
    mTermEnd.ImeMode = ImeMode.Off;

    //フォームのリサイズ
    this.Resize += new System.EventHandler(FormResize);

    // 個人版には、スプレッドの表示があるため、コピーに関する処理を変更
    if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL) {
      // In the personal service type, Ctrl+C on the form or on the spread goes through
      // ClipboardCopy, and the spread's own clipboard handling and the Copy button are turned off;
      // otherwise the spread copies by itself and the button is shown.
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormKeyDown);
      mSpread.KeyDownEvent += new AxFPSpread._DSpreadEvents_KeyDownEventHandler(Spread_keyDown);
      mSpread.AutoClipboard = false;
      cmdCopy.Visible = false;
    } else {
      mSpread.AutoClipboard = true;
      cmdCopy.Visible = true;
    }
  }

  ///<summary>
  ///ﾌｫｰﾑのResizeで呼び出される
  ///</summary>
  public void FormResize(object sender, System.EventArgs e) {
    // Width and column calls need a live control, so resizing before the spread has been created
    // does nothing.
    if (this.mSpread == null || !this.mSpread.Created) return;

    // Twips per pixel from the screen DPI, used to convert between the spread's twip column units
    // and form pixels.
    float dpix = CreateGraphics().DpiX;
    int inOneTwip = TWIPS_BASE / (int)dpix;
    mSpread.ReDraw = false;

    double MaxTextSize = 0;
    int maxSpreadWidth = 0;

    // The spread gets the form width minus 9 pixels and the form height minus 73.
    maxSpreadWidth = this.Width - 9;   //枠の大きさ+30分

    MaxTextSize = MAX_TEXT_WIDTH;

    if (inOneTwip > 0 && maxSpreadWidth > 0) {
      this.mSpread.Width = maxSpreadWidth;
      this.mSpread.Height = this.Height - 73;
      int MaxTextWidth = 0;
      int pix = 0;
      // Converts the base column width MAX_TEXT_WIDTH to twips, and then to pixels for all
      // columns. For example, a result of 600 twips with 5 columns at 15 twips per pixel gives 200
      // pixels; an 800-pixel form then leaves (800 - 9 - 200 - 60) / 5 = 106 pixels extra per
      // column, which is converted back and added to each column's width.
      this.mSpread.ColWidthToTwips((float)MaxTextSize, ref pix);
      MaxTextWidth = pix * DataColCnt / inOneTwip;
      int WitChg;
      WitChg = (this.Width - 9 - MaxTextWidth - 60) / DataColCnt;

      if (WitChg > 0) {
        float TwipChg = 0;
        pix = WitChg * inOneTwip;
        this.mSpread.TwipsToColWidth(pix, ref TwipChg);
        // A positive extra width widens every column by it; when nothing is left over, the width
        // falls back to the base MAX_TEXT_WIDTH.
        if (TwipChg > 0) mSpread.set_ColWidth(-1, ((float)MaxTextSize + TwipChg));
      } else {
        mSpread.set_ColWidth(-1, (float)MaxTextSize);
      }
    }
    // Painting was suspended at the start so that all the size changes appear at once.
    mSpread.ReDraw = true;
  }
  #endregion

  #region "内部メソッド"
  /// <summary>
  /// Returns the title label for the NEAR and FAR contract types and an empty string for any other
  /// type.
  /// </summary>
  protected string GetContractTypeString(DConstChartParameter.CONTRACT_TYPE contractType) {
    if (contractType == DConstChartParameter.CONTRACT_TYPE.NEAR) {
      return "期近つなぎ";
    } else if (contractType == DConstChartParameter.CONTRACT_TYPE.FAR) {
      return "先限つなぎ";
    } else {
      return "";
    }
  }

  //通常
  public void RefreshList() {
    // Spread column of the "出来高" column; it is recorded while filling and the column is removed
    // afterwards.
    int SumVolumeCell = 0; //出来高のセル位置

    //　出来高及び建玉の累計がゼロでないことを示すBoolen
    Boolean VolumeFlag = false;

    // Cached in fields because resizing and printing reuse these counts.
    DataRowCnt = mDataSource.Tables["chartdata"].Rows.Count;
    DataColCnt = mDataSource.Tables["chartdata"].Columns.Count;

    string stockName = mChStatus.StockName;
    string codeName = mChStatus.ContractMonth;
    DConstChartParameter.CONTRACT_TYPE ctype = mChStatus.ContractType;
    string contractMonth = "";

    // Title suffix: NEAR and FAR use their labels, DESIGNATE shows the contract month unless it is
    // "0" (then a blank), and any other type adds nothing.
    if (ctype == DConstChartParameter.CONTRACT_TYPE.NEAR || ctype == DConstChartParameter.CONTRACT_TYPE.FAR) {
      contractMonth = GetContractTypeString(ctype) + " ";
    } else if (ctype == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
      if (codeName != "0") {
        contractMonth = codeName + " ";
      } else {
        contractMonth = " ";
      }
    }

    this.Text = stockName + " " + contractMonth;
     
    // These three chart types append a second instrument, taken from the second set of status
    // fields, after " /  ".
    if ((this.mChartType == 257) || (this.mChartType == 258) || (this.mChartType == 260)) {
        // 同時線系(期間・時間差)
        DPfChartSayaFormStatus chStatus2 = (DPfChartSayaFormStatus)mChStatus;
        stockName = chStatus2.StockName2;
        codeName = chStatus2.ContractMonth2;
        ctype = chStatus2.ContractType2;

        if (ctype == DConstChartParameter.CONTRACT_TYPE.NEAR || ctype == DConstChartParameter.CONTRACT_TYPE.FAR) {
            contractMonth = GetContractTypeString(ctype) + " ";
        } else if (ctype == DConstChartParameter.CONTRACT_TYPE.DESIGNATE) {
            if (codeName != "0") {
                contractMonth = codeName + " ";
            } else {
                contractMonth = " ";
            }
        }
        this.Text = this.Text + " /  " + stockName + " " + contractMonth;
    }


    // The wait cursor and the suspended painting cover the whole cell-by-cell fill, which can be
    // long for many rows.
    this.Cursor = Cursors.WaitCursor;

    // ＵＩの更新は、一気とするため、表示されないように
    mSpread.ReDraw = false;

    // The sizes are set first so that every SetText below addresses an existing cell.
    mSpread.MaxCols = DataColCnt;
    mSpread.MaxRows = DataRowCnt;

    // With BlockMode on, the Col..Col2 and Row..Row2 block set on the first row of each column
    // lets one type and alignment setting cover that whole column.
    mSpread.BlockMode = true;
    // Fills column by column. The cell format of a column is chosen from the .NET type of the
    // column and from its first row's text, and spread row 0 receives the header.
    for (int colCnt = 0; colCnt < DataColCnt; colCnt++) {
      DataColumn dCol = mDataSource.Tables["chartdata"].Columns[colCnt];
      for (int rowCnt = 0; rowCnt < DataRowCnt; rowCnt++) {
        DataRow dRow = mDataSource.Tables["chartdata"].Rows[rowCnt];
        string tekey = dRow[colCnt].ToString();

        // Spread coordinates are one-based, so DataSet column c and row r land at spread column c
        // + 1 and row r + 1.
        if (rowCnt == 0) {
          mSpread.Col = colCnt + 1;
          mSpread.Col2 = colCnt + 1;
          mSpread.Row = 1;
          mSpread.Row2 = DataRowCnt;
          // DateTime columns align left. String columns align left when their first value contains
          // '/' and centered otherwise. All other types align right and may become float cells.
          switch (dCol.DataType.FullName) {
            case "System.DateTime":
              mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
              break;
            case "System.String":
              if (tekey.IndexOf("/") == -1) {
                mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignCenter;
              } else {
                mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignLeft;
              }
              break;
            default:
              mSpread.TypeHAlign = FPSpread.TypeHAlignConstants.TypeHAlignRight;
             
              // Columns that getNeedPoint accepts become float cells whose decimal places come
              // from the column's "NumericScale" extended property; Convert.ToInt16 of a missing
              // entry gives 0.
              if (getNeedPoint(mChartType, mChStatus.TradeType, dCol.ColumnName)) {
                mSpread.CellType = FPSpread.CellTypeConstants.CellTypeFloat;
                mSpread.TypeFloatDecimalPlaces = Convert.ToInt16(((Hashtable)dCol.ExtendedProperties)["NumericScale"]);
              } else {
                mSpread.CellType = FPSpread.CellTypeConstants.CellTypeEdit;
              } 
              break;
          }
          // The header text is the column's ToString text.
          mSpread.SetText(colCnt + 1, 0, dCol.ToString());
        }
        // Every value is stored as text, so later date checks and the clipboard copy read these
        // strings.
        mSpread.SetText(colCnt + 1, rowCnt + 1, tekey);
      }

      // 出来高がある場合、最終列以外、出来高は列を削除する。(バーチャートの場合、2列となっているので。)
      if (dCol.ColumnName == "出来高" && !(mChStatus.TradeType == "GITA") && !(mChStatus.TradeType == "GZAR")
		  && !(mChStatus.TradeType == "GRCLICK") && !(mChStatus.TradeType == "GKAI") && !(mChStatus.TradeType == "GRKAI")
		  && !(mChStatus.TradeType == "GAZAR")) {
        // Only when TradeType is none of the six listed codes is the volume column marked for
        // removal.
        VolumeFlag = true;
        SumVolumeCell = mSpread.Col;
      }
    }

    //出来高
    if (VolumeFlag) {
      // The column is removed with the spread's delete-column action and MaxCols is lowered by
      // one. The grid and the clipboard copy then lack it, while printing still iterates the
      // DataSet columns.
      mSpread.ReDraw = false;
      mSpread.Row = -1;
      mSpread.Col = SumVolumeCell;
      mSpread.Col2 = SumVolumeCell;
      mSpread.Row2 = -1;
      mSpread.Action = FPSpread.ActionConstants.ActionDeleteCol;
      mSpread.MaxCols = mSpread.MaxCols - 1;
      mSpread.ReDraw = true;
    }

    //【一目均衡表非対応】印刷範囲指定期間用テキストｾｯﾄ
    if (mChartType == 28) {
      // Chart type 28 keeps dates in column 2 with a two-digit year. A leading number below
      // NUMBER_COL_WIDTH (40) gets "20" in front and others get "19", so text starting with 39
      // becomes 2039-style and text starting with 40 becomes 1940-style.
      mSpread.Col = 2;
      mSpread.Row = 1;

      if (Convert.ToInt32(mSpread.Text.Substring(0, 2)) < NUMBER_COL_WIDTH) {
        mTermStart.Text = "20" + mSpread.Text;
      } else {
        mTermStart.Text = "19" + mSpread.Text;
      }
      mSpread.Col = 2;
      mSpread.Row = mSpread.MaxRows;

      if (Convert.ToInt32(mSpread.Text.Substring(0, 2)) < NUMBER_COL_WIDTH) {
        mTermEnd.Text = "20" + mSpread.Text;
      } else {
        mTermEnd.Text = "19" + mSpread.Text;
      }
    } else {
      // For other chart types, the first and last texts of column 1 become the default print range
      // as they are.
      mSpread.Col = 1;
      mSpread.Row = 1;
      mTermStart.Text = mSpread.Text;

      mSpread.Row = mSpread.MaxRows;
      mSpread.Col = 1;
      mTermEnd.Text = mSpread.Text;
    }

    // Block mode ends only after the date boxes are read, since they are read by setting Col and
    // Row.
    mSpread.BlockMode = false;

    mSpread.ReDraw = true;

    // Scrolls so the last rows are visible: with 500 rows and a height-to-row-height ratio of 30,
    // TopRow becomes 500 - (30 - 19) = 489.
    mSpread.TopRow = (int)((mSpread.MaxRows - (mSpread.Height / mSpread.get_RowHeight(1) - 19)));

    this.Cursor = Cursors.Default;
  }

  /// <summary>
  /// Decides whether a column's values get decimal formatting. For chart types 58 and 59 the four
  /// month columns are excluded; for all other types "時間" and "方向" are excluded; every other column
  /// is included.
  /// </summary>
  private bool getNeedPoint(short ctype,String ttype, String cname) {
    switch (ctype) {
      case 58:    //水準線
      case 59:    //同時線(水準線)ｸﾞﾗﾌ
        switch (cname) {
          case "先限":
          case "当限":
          case "最高値限月":
          case "最安値限月":
            return false;
        }
        break;
      default:
        switch (cname) {
          case "時間":
          case "方向":
            return false;
        }
        break;
    }
    return true;
  }

  private String getDecimalFormat(String stockcode) {

    int intChk = 0;
    string retistr = "0";
    if (stockcode.IndexOf("@TKS") != -1) {
      stockcode = stockcode.Substring(0, stockcode.IndexOf("@TKS"));
    }

    #region "パーソナル版のDB検索"
    try {
      // The using block disposes the connection on every exit, including the early return when no
      // connection is available.
      using (OleDbConnection cn = DSystemStatus.Instance.ADOConnectUserMDB()) {
        if (cn == null) {
          return retistr;
        }
        OleDbCommand cmd = cn.CreateCommand();

        string sql = "";
        sql += "select";
        sql += " s.stock_code,";
        sql += " s.places_of_decimals ";
        sql += "from";
        sql += " STOCK_M s ";
        sql += "where ";

        sql = sql + " s.stock_code = ? and";
        sql = sql + " s.delete_time is Null";


        cmd.CommandText = sql;
        // OleDb parameters are positional, so this value binds to the single '?' in the WHERE
        // clause whatever name is given.
        cmd.Parameters.AddWithValue("?", stockcode);
        using (OleDbDataReader reader = cmd.ExecuteReader()) {

          if (reader.Read()) {

            if (!reader.IsDBNull(0)) {
              // The stored code is compared after trimming, so trailing padding in the column does
              // not prevent a match.
              if (stockcode == reader.GetString(0).Trim()) {
                if (!reader.IsDBNull(1)) {
                  intChk = reader.GetInt32(1);
                }
              }
            }
          }
          reader.Close();
        }
        cn.Close();

        if (intChk > 0) {
          // PadRight lengthens "0" to intChk characters: 1 gives "0.0", 2 gives "0.00", 3 gives
          // "0.000".
          retistr = "0." + retistr.PadRight(intChk, '0');
        } else {
          retistr = "0";
        }
      }
    } catch (OleDbException) {
      return retistr;
    }
    #endregion

    return retistr;
  }

  /// <summary>
  /// ページ印刷時に呼び出されるプリントイベント
  /// </summary>
  public void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
    // Reads the margin box on each page, because the helpers below draw relative to PageLeft and
    // PageWidth.
    DPrintDocumentEx pdc = (DPrintDocumentEx)sender;
    PageWidth = e.MarginBounds.Width;
    PageLeft = e.MarginBounds.Left;
    // A page count of 1 or less marks the start of a job. Each run, including a preview followed
    // by a print, therefore starts at DataSet row 0 with row number 1, and the decimal format is
    // looked up only once per job.
    if (pdc.PageCount <= 1) {
      this.RowCount = 0;
      this.mDatCnt = 1;
      this.mPrintNextRow = 0;
      // Counters, including mPrintNextRow, are reset only on the first page.
      this.mDecFormat = getDecimalFormat(mChStatus.SearchCode);
    }
    // Order matters: the title advances PosY, the header is drawn at the resulting start, and
    // DrawRows positions rows relative to that same start.
    DrawChartHeaderStr(pdc, e);
    float start = pdc.PosY;

    DrawHeader(pdc, e, start);
    if (DrawRows(pdc, e, start)) e.HasMorePages = true;
  }


  /// <summary>
  /// チャート表題の挿入
  /// </summary>
  private void DrawChartHeaderStr(DPrintDocumentEx printEx, System.Drawing.Printing.PrintPageEventArgs e) {
    // Prints the form title, then mChartHeaderStr in HEAD_LENGTH-character lines. Length 200 gives
    // lines for characters 0-78 and 79-157 and a last line of 42; length 158 ends with an empty
    // line that still advances PosY; an empty string prints one empty line.
    float OneRowHeight = printEx.PrintSettings.SubHeaderFont.GetHeight(e.Graphics) + 5;
    printEx.DrawString(e, this.Text, printEx.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, printEx.PosY, new StringFormat());
    printEx.PosY += OneRowHeight;
    int cuttimes = 0;
    int beginnum = 0;

    cuttimes = mChartHeaderStr.Length / HEAD_LENGTH;
    //2行以上の時の記述
    for (int i = 0; i < cuttimes; i++) {
      beginnum = HEAD_LENGTH * (i + 1);
      printEx.DrawString(e, mChartHeaderStr.Substring(beginnum - HEAD_LENGTH, HEAD_LENGTH), printEx.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, printEx.PosY, new StringFormat());
      printEx.PosY += OneRowHeight;
    }
    //最終行を描く
    printEx.DrawString(e, mChartHeaderStr.Substring(beginnum, mChartHeaderStr.Length - beginnum), printEx.PrintSettings.SubHeaderFont, Brushes.Black, e.MarginBounds.Left, printEx.PosY, new StringFormat());
    printEx.PosY += OneRowHeight;
  }

  /// <summary>ヘッダ行を印刷する</summary>
  private void DrawHeader(DPrintDocumentEx printEx, System.Drawing.Printing.PrintPageEventArgs e, float startPosY) {
    // Draws a black bar across the number column and all data columns, with the column names in
    // white. For example, a 700-unit margin width with 6 columns gives (700 - 40) / 6 = 110 per
    // column.
    printFont = new Font(PRINT_FONT, 9);

    SolidBrush sb = new SolidBrush(Color.White);
    SolidBrush sb2 = new SolidBrush(Color.Black);

    Pen pen = new Pen(Color.Gray, 1);

    StringFormat sf = new StringFormat();
    sf.Trimming = StringTrimming.EllipsisCharacter;
    sf.FormatFlags = StringFormatFlags.NoWrap;
    sf.Alignment = StringAlignment.Center;

    int fixedColumnWidth = (PageWidth - NUMBER_COL_WIDTH) / DataColCnt;
    int printCols = RowCount;
    float x = e.MarginBounds.Left;
    RectangleF cellBounds = new RectangleF(0, 0, 0, 0);
    RectangleF rectFill = new RectangleF(0, 0, 0, 0);
    // printCols equals RowCount here, so the bar's Y is exactly startPosY.
    float oneRowHeight = this.dataGrid1.HeaderFont.Size + 10;
    rectFill.X = e.MarginBounds.Left;
    rectFill.Y = startPosY + (RowCount - printCols) * oneRowHeight;
    rectFill.Height = oneRowHeight;
    rectFill.Width = NUMBER_COL_WIDTH + fixedColumnWidth * DataColCnt;

    //項目の背景
    printEx.FillRectangle(e, sb2, rectFill);

    //ナンバー項目分だけ表示ズレを直す
    x += NUMBER_COL_WIDTH;

    // A column name wider than its cell switches printFont to a shrunken size. The loop does not
    // reset the font, so the following names keep the smaller size.
    SizeF sizeDeference = new SizeF(fixedColumnWidth, oneRowHeight);

    // A column whose right edge would pass the right margin is skipped, but x still advances so
    // later columns keep their positions.
    for (int colCount = 0; colCount < DataColCnt; colCount++) {
      string printString = mDataSource.Tables["chartdata"].Columns[colCount].ToString();
      RectangleF rectBounds = new RectangleF(x, startPosY, fixedColumnWidth, oneRowHeight);
      cellBounds = rectBounds;

      //表示領域の幅内であること
      if (x + fixedColumnWidth <= e.MarginBounds.Right) {
        //表示文字列の調整
        SizeF sizeSet = e.Graphics.MeasureString(printString, printFont);
        if (sizeSet.Width > sizeDeference.Width) {
          printFont = this.GetJustFont(e.Graphics, sizeDeference, printString, PRINT_FONT);
        }

        printEx.DrawString(e, printString, printFont, sb, sb, rectBounds, sf);
      }
      x += fixedColumnWidth;
    }
    // PosY ends at the bottom of the header row, so the first data row's background starts below
    // it.
    printEx.PosY = cellBounds.Bottom;
    printEx.DrawLine(e, pen, e.MarginBounds.Left, printEx.PosY, PageWidth, printEx.PosY);

  }

  /// <summary>行を印刷する</summary>
  private bool DrawRows(DPrintDocumentEx printEx, System.Drawing.Printing.PrintPageEventArgs e, float startPosY) {
    // First counts the spread rows inside the range. The scan stops at the first date after the
    // end, which relies on rows being in ascending date order; rows before the start are passed
    // over.
    mPrintRowCnt = 0;
    string termDate = "";
    float oneRowHeight = this.dataGrid1.HeaderFont.Size + 10;

    //印刷対象データの件数を調べる
    for (int printCnt = 1; printCnt <= mSpread.MaxRows; printCnt++) {
      mSpread.Row = printCnt;
      if (mChartType == 28) {
        mSpread.Col = 2;
        if (Convert.ToInt32((mSpread.Text).Substring(0, 2)) < NUMBER_COL_WIDTH) {
          termDate = "20" + mSpread.Text;
        } else {
          termDate = "19" + mSpread.Text;
        }
      } else {
        mSpread.Col = 1;
        termDate = mSpread.Text;
      }
      if (DateTime.Parse(termDate) >= DateTime.Parse(mTermStartDate)) {
        if (DateTime.Parse(termDate) <= DateTime.Parse(mTermEndDate)) {
          mPrintRowCnt += 1;
        } else {
          break;
        }
      }
    }

    //印刷行数の加算
    if (!printEx.DrawFlg) {
      // Non-drawing pass: adds the number of rows that fit and asks for another page while more
      // in-range rows remain. For example, 400 units of space and a 19-unit row give Round(21.05 +
      // 0.5) = 22 rows.
      RowCount += (int)(Math.Round((printEx.DrawBottom - printEx.PosY) / oneRowHeight + 0.5));
      if (mPrintRowCnt > RowCount) {
        return true;
      } else {
        return false;
      };
    }

    // startY follows the bottom of the last drawn cell and becomes the lower end of the vertical
    // grid lines.
    int startY = (int)startPosY;
    SolidBrush sb = new SolidBrush(Color.Black);
    SolidBrush sb2 = new SolidBrush(Color.White);
    // Row backgrounds alternate by DataSet row index: even rows white, odd rows light gray (227,
    // 227, 227).
    SolidBrush sb3 = new SolidBrush(Color.FromArgb(227, 227, 227));

    StringFormat sformat = new StringFormat();
    sformat.Trimming = StringTrimming.EllipsisCharacter;
    sformat.FormatFlags = StringFormatFlags.NoWrap;

    int fixedColumnWidth = (e.MarginBounds.Width - NUMBER_COL_WIDTH) / DataColCnt;
    // printCols is RowCount at the start of the page, so RowCount - printCols + 1 is 1 for a
    // page's first row, 2 for its second, and so on, putting rows one row height apart below the
    // header.
    int printCols = RowCount;
    RectangleF rectFill = new RectangleF(0, 0, 0, 0);
    // Collects the bottom edge of each row background so DrawHorizontalLines can rule them all
    // after the loop.
    ArrayList lines = new ArrayList();

    //印刷対象のデータがない場合
    if (mPrintRowCnt == 0) {
      // With no rows in range, a message is centered across the full page width two rows further
      // down, and the loop below then draws nothing.
      string setString = "設定された期間内にはデータが在りません。";

      printEx.PosY += startY;
      printEx.PosY += (int)(oneRowHeight * 2);
      printEx.DrawString(e, setString, printEx.PrintSettings.SubHeaderFont, Brushes.Black, e.PageBounds.Width / 2 - e.Graphics.MeasureString(setString, printEx.PrintSettings.SubHeaderFont).Width / 2, printEx.PosY, new StringFormat());

    }

    //データを一行ずつ印刷
    for (int rowCount = mPrintNextRow; rowCount < DataRowCnt; rowCount++) {
      // Resumes at mPrintNextRow; rows outside the range are skipped without using up a row
      // number.
      mSpread.Row = rowCount + 1;
      if (mChartType == 28) {
        mSpread.Col = 2;
        if (Convert.ToInt32((mSpread.Text).Substring(0, 2)) < NUMBER_COL_WIDTH) {
          termDate = "20" + mSpread.Text;
        } else {
          termDate = "19" + mSpread.Text;
        }
      } else {
        mSpread.Col = 1;
        termDate = mSpread.Text;
      }

      //指定された印刷対象日付の範囲内のみ印刷
      if (DateTime.Parse(termDate) >= DateTime.Parse(mTermStartDate) && DateTime.Parse(termDate) <= DateTime.Parse(mTermEndDate)) {
        // The font is recreated at 9 pt for each row, undoing any shrinking done for the previous
        // row.
        printFont = new System.Drawing.Font(PRINT_FONT, 9);
        DataRow childRow = mDataSource.Tables["chartdata"].Rows[rowCount];
        //表示項目，表示位置などのパラメータ
        float x = e.MarginBounds.X;

        rectFill.X = e.MarginBounds.X;
        rectFill.Y = printEx.PosY;
        rectFill.Height = oneRowHeight;
        rectFill.Width = NUMBER_COL_WIDTH + fixedColumnWidth * DataColCnt;

        lines.Add(rectFill.Bottom); //横線の座標を格納する
        //対象一覧の背景
        if ((rowCount % 2 == 0)) {
          printEx.FillRectangle(e, sb2, rectFill);
        } else {
          printEx.FillRectangle(e, sb3, rectFill);
        }

        SizeF sizeDeference = new SizeF(NUMBER_COL_WIDTH, oneRowHeight);

        //ナンバー項目
        if (x + NUMBER_COL_WIDTH <= e.MarginBounds.Right) {
          RectangleF rectBounds = new RectangleF(x, startPosY + (RowCount - printCols + 1) * oneRowHeight, NUMBER_COL_WIDTH, oneRowHeight);
          // The number comes from mDatCnt, so numbering continues from the previous page.
          string strNumber = mDatCnt.ToString();

          sformat.Alignment = StringAlignment.Center;
          printEx.DrawString(e, strNumber, printFont, sb, rectBounds, sformat);
          startY = (int)rectBounds.Bottom;
        }
        x += NUMBER_COL_WIDTH;
        mDatCnt += 1;

        sizeDeference = new SizeF(fixedColumnWidth, oneRowHeight);
        // The range test is repeated on the DataSet row itself; if it fails, the grid lines are
        // drawn and the job ends with no more pages.
        if (mChartType == 28) {
          if (Convert.ToInt32(childRow[1].ToString().Substring(0, 2)) < NUMBER_COL_WIDTH) {
            termDate = "20" + childRow[1].ToString();
          } else {
            termDate = "19" + childRow[1].ToString();
          }
        } else {
          termDate = childRow[0].ToString();
        }

        //指定された印刷対象日付の範囲内のみ印刷
        if (DateTime.Parse(termDate) >= DateTime.Parse(mTermStartDate) && DateTime.Parse(termDate) <= DateTime.Parse(mTermEndDate)) {
          for (int colCount = 0; colCount < DataColCnt; colCount++) {
            RectangleF rectBounds = new RectangleF(x, startPosY + (RowCount - printCols + 1) * oneRowHeight, fixedColumnWidth, oneRowHeight);
            DataColumn dCol = mDataSource.Tables["chartdata"].Columns[colCount];
            if (x + fixedColumnWidth <= e.MarginBounds.Right) {

              //整数の場合は、小数点以下の設定により表示させる。
              string printString = childRow[colCount].ToString();
              // Values without '/' in columns that getNeedPoint accepts are reformatted with
              // mDecFormat when they are non-zero integer text, or when they have no more fraction
              // digits than the format. With "0.00", "12" becomes "12.00", "1.5" becomes "1.50",
              // "1.234" is left as is, and "0" stays "0".
              if (printString.IndexOf("/") == -1 && getNeedPoint(mChartType, mChStatus.TradeType, dCol.ColumnName)) {
                if ((printString != "0" && printString.IndexOf(".") == -1)
                  || ((printString.IndexOf(".") != -1 && mDecFormat.IndexOf(".") != -1 && printString.Length - printString.IndexOf(".") <= mDecFormat.Length - mDecFormat.IndexOf(".")))) {
                    printString = Convert.ToDouble(printString).ToString(mDecFormat);
                } 
              }

              //アラインメントの指定
              sformat.Alignment = GetAlignment(mSpread.TypeHAlign);
              //項目名に含まれる記号の表示ズレを直す
              SizeF sizeSet = e.Graphics.MeasureString(printString, printFont);
              // When the value is wider than its cell, the shrunken font is built with "Bold" as
              // the family name, and it stays in use for the rest of the row.
              if (sizeSet.Width > sizeDeference.Width) {
                printFont = this.GetJustFont(e.Graphics, sizeDeference, printString, "Bold");
              }

              // The alignment comes from the spread's TypeHAlign for its current cell, which the
              // date read above left on column 1 or 2 of this row, so all columns of a row share
              // it.
              printEx.DrawString(e, printString, printFont, sb, rectBounds, sformat);
              startY = (int)rectBounds.Bottom;
            }
            x += fixedColumnWidth;
          }
        } else {
          this.DrawHorizontalLines(printEx, e, lines);
          this.DrawVerticalGridLines(printEx, e, fixedColumnWidth, startPosY, startY);
          return false;
        }
        // PosY and RowCount advance once per printed row and drive the page-break test below.
        printEx.PosY += oneRowHeight;
        RowCount++;

        //１行書いて改ページの条件に当てはまったら次のページを出力
        if (printEx.PosY > printEx.DrawBottom && mPrintRowCnt > RowCount) {
          // Page break once PosY passes DrawBottom while in-range rows remain: the resume index is
          // saved, the lines for this page are drawn, and another page is requested.
          mPrintNextRow = rowCount + 1;
          this.DrawHorizontalLines(printEx, e, lines);
          this.DrawVerticalGridLines(printEx, e, fixedColumnWidth, startPosY, startY);
          return true;
        }
      }
    }
    //データが少なく印刷しても改ページにならない場合は必要な線を順次書いておく
    DrawHorizontalLines(printEx, e, lines);
    // Reached when the data ends on this page, so the grid lines are drawn and no more pages are
    // requested.
    DrawVerticalGridLines(printEx, e, fixedColumnWidth, startPosY, startY);
    return false;
  }

  /// <summary>
  /// Maps the spread's horizontal alignment to a StringFormat alignment; any value not listed
  /// prints right-aligned.
  /// </summary>
  private StringAlignment GetAlignment(FPSpread.TypeHAlignConstants alignment) {
    switch (alignment) {
      case FPSpread.TypeHAlignConstants.TypeHAlignRight:
        return StringAlignment.Far;
      case FPSpread.TypeHAlignConstants.TypeHAlignLeft:
        return StringAlignment.Near;
      case FPSpread.TypeHAlignConstants.TypeHAlignCenter:
        return StringAlignment.Center;
      default:
        return StringAlignment.Far;
    }
  }

  /// <summary>
  /// Starts at 9 pt and lowers the size by 0.5 until the text fits the width. A text 130 wide at 9
  /// pt in a 110 box tries 8.5, 8 and so on. If nothing fits before the size reaches 0, the Font
  /// constructor throws.
  /// </summary>
  private Font GetJustFont(Graphics g, SizeF layoutSize, string printString, string fonttype) {

    SizeF sizeSet;
    //項目名に含まれる記号の表示ズレを直す
    double setFontSize = 9;

    Font printFont = new Font(fonttype, (float)setFontSize);
    sizeSet = g.MeasureString(printString, printFont, new SizeF());

    while (sizeSet.Width > layoutSize.Width) {
      //プリンタがフォント切替に対応できるか不明であるため、0.5ビットずつ減らす処理を施す
      setFontSize -= 0.5;
      printFont = new Font(fonttype, (float)setFontSize);
      sizeSet = g.MeasureString(printString, printFont, new SizeF());
    }

    return printFont;
  }

  //横の罫線
  private void DrawHorizontalLines(DPrintDocumentEx printEx, System.Drawing.Printing.PrintPageEventArgs e, ArrayList lines) {
    // Rules one line per stored Y, from PageLeft across the number column and every data column;
    // the width matches DrawRows because both come from the margin width.
    Pen pen = new Pen(Color.Gray, 1);
    //罫線の横幅
    int fixedColumnWidth = (this.PageWidth - NUMBER_COL_WIDTH) / DataColCnt;

    for (int count = 0; count < lines.Count; count++) {
      printEx.DrawLine(e, pen, this.PageLeft, (float)lines[count], this.PageLeft + NUMBER_COL_WIDTH + fixedColumnWidth * DataColCnt, (float)lines[count]);
    }
  }

  //縦の罫線

  private void DrawVerticalGridLines(DPrintDocumentEx printEx, System.Drawing.Printing.PrintPageEventArgs e, int columnwidth, float startPosY, int bottom) {
    // Draws the left border and the number column's right edge, then DataColCnt + 1 lines from
    // there (the first overlaps the number column edge), all from the header top down to bottom.
    Pen pen = new Pen(Color.Gray, 1);

    //枠線
    int curbound = this.PageLeft;
    printEx.DrawLine(e, pen, (int)curbound, startPosY, (int)curbound, bottom);

    //ナンバー項目の縦線
    curbound += NUMBER_COL_WIDTH;
    printEx.DrawLine(e, pen, (int)curbound, startPosY, (int)curbound, bottom);

    for (int colCount = 0; colCount < DataColCnt + 1; colCount++) {
      //各項目の縦線
      printEx.DrawLine(e, pen, (int)(curbound + colCount * columnwidth), startPosY, (int)(curbound + colCount * columnwidth), (int)bottom);
    }

  }

  /// <summary>リソースの一時停止</summary>
  protected override void Dispose(bool disposing) {
    // Disposes the designer components only on an explicit dispose, then lets the base form
    // release the rest.
    if (disposing && components != null) {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #endregion

  #region "コンポーネント デザイナ で生成されたコード"
  /// <summary>デザイナ サポートに必要なメソッドです。</summary>
  private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DPfCDataList));
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
      this.cmdPrint = new System.Windows.Forms.Button();
      this.cmdClose = new System.Windows.Forms.Button();
      this.dataGrid1 = new System.Windows.Forms.DataGrid();
      this.mSpread = new AxFPSpread.AxvaSpread();
      this.cmdPrintPreview = new System.Windows.Forms.Button();
      this.cmdCopy = new System.Windows.Forms.Button();
      this.mTermGroup = new System.Windows.Forms.GroupBox();
      this.mTermCaption2 = new System.Windows.Forms.Label();
      this.mTermEnd = new System.Windows.Forms.TextBox();
      this.mTermStart = new System.Windows.Forms.TextBox();
      this.mTermCaption = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpread)).BeginInit();
      this.mTermGroup.SuspendLayout();
      this.SuspendLayout();
      // 
      // errorProvider1
      // 
      this.errorProvider1.DataMember = null;
      this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
      // 
      // cmdPrint
      // 
      this.cmdPrint.AccessibleDescription = resources.GetString("cmdPrint.AccessibleDescription");
      this.cmdPrint.AccessibleName = resources.GetString("cmdPrint.AccessibleName");
      this.cmdPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrint.Anchor")));
      this.cmdPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrint.BackgroundImage")));
      this.cmdPrint.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrint.Dock")));
      this.cmdPrint.Enabled = ((bool)(resources.GetObject("cmdPrint.Enabled")));
      this.errorProvider1.SetError(this.cmdPrint, resources.GetString("cmdPrint.Error"));
      this.cmdPrint.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrint.FlatStyle")));
      this.cmdPrint.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrint.Font")));
      this.errorProvider1.SetIconAlignment(this.cmdPrint, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdPrint.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.cmdPrint, ((int)(resources.GetObject("cmdPrint.IconPadding"))));
      this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
      this.cmdPrint.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.ImageAlign")));
      this.cmdPrint.ImageIndex = ((int)(resources.GetObject("cmdPrint.ImageIndex")));
      this.cmdPrint.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrint.ImeMode")));
      this.cmdPrint.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrint.Location")));
      this.cmdPrint.Name = "cmdPrint";
      this.cmdPrint.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrint.RightToLeft")));
      this.cmdPrint.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrint.Size")));
      this.cmdPrint.TabIndex = ((int)(resources.GetObject("cmdPrint.TabIndex")));
      this.cmdPrint.Text = resources.GetString("cmdPrint.Text");
      this.cmdPrint.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrint.TextAlign")));
      this.cmdPrint.Visible = ((bool)(resources.GetObject("cmdPrint.Visible")));
      this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
      // 
      // cmdClose
      // 
      this.cmdClose.AccessibleDescription = resources.GetString("cmdClose.AccessibleDescription");
      this.cmdClose.AccessibleName = resources.GetString("cmdClose.AccessibleName");
      this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdClose.Anchor")));
      this.cmdClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdClose.BackgroundImage")));
      this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdClose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdClose.Dock")));
      this.cmdClose.Enabled = ((bool)(resources.GetObject("cmdClose.Enabled")));
      this.errorProvider1.SetError(this.cmdClose, resources.GetString("cmdClose.Error"));
      this.cmdClose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdClose.FlatStyle")));
      this.cmdClose.Font = ((System.Drawing.Font)(resources.GetObject("cmdClose.Font")));
      this.errorProvider1.SetIconAlignment(this.cmdClose, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdClose.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.cmdClose, ((int)(resources.GetObject("cmdClose.IconPadding"))));
      this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
      this.cmdClose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdClose.ImageAlign")));
      this.cmdClose.ImageIndex = ((int)(resources.GetObject("cmdClose.ImageIndex")));
      this.cmdClose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdClose.ImeMode")));
      this.cmdClose.Location = ((System.Drawing.Point)(resources.GetObject("cmdClose.Location")));
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdClose.RightToLeft")));
      this.cmdClose.Size = ((System.Drawing.Size)(resources.GetObject("cmdClose.Size")));
      this.cmdClose.TabIndex = ((int)(resources.GetObject("cmdClose.TabIndex")));
      this.cmdClose.Text = resources.GetString("cmdClose.Text");
      this.cmdClose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdClose.TextAlign")));
      this.cmdClose.Visible = ((bool)(resources.GetObject("cmdClose.Visible")));
      this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
      // 
      // dataGrid1
      // 
      this.dataGrid1.AccessibleDescription = resources.GetString("dataGrid1.AccessibleDescription");
      this.dataGrid1.AccessibleName = resources.GetString("dataGrid1.AccessibleName");
      this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataGrid1.Anchor")));
      this.dataGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataGrid1.BackgroundImage")));
      this.dataGrid1.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.CaptionFont")));
      this.dataGrid1.CaptionText = resources.GetString("dataGrid1.CaptionText");
      this.dataGrid1.CaptionVisible = false;
      this.dataGrid1.DataMember = "";
      this.dataGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataGrid1.Dock")));
      this.dataGrid1.Enabled = ((bool)(resources.GetObject("dataGrid1.Enabled")));
      this.errorProvider1.SetError(this.dataGrid1, resources.GetString("dataGrid1.Error"));
      this.dataGrid1.Font = ((System.Drawing.Font)(resources.GetObject("dataGrid1.Font")));
      this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.errorProvider1.SetIconAlignment(this.dataGrid1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dataGrid1.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.dataGrid1, ((int)(resources.GetObject("dataGrid1.IconPadding"))));
      this.dataGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataGrid1.ImeMode")));
      this.dataGrid1.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid1.Location")));
      this.dataGrid1.Name = "dataGrid1";
      this.dataGrid1.ReadOnly = true;
      this.dataGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataGrid1.RightToLeft")));
      this.dataGrid1.RowHeaderWidth = 15;
      this.dataGrid1.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid1.Size")));
      this.dataGrid1.TabIndex = ((int)(resources.GetObject("dataGrid1.TabIndex")));
      this.dataGrid1.Visible = ((bool)(resources.GetObject("dataGrid1.Visible")));
      this.dataGrid1.Navigate += new System.Windows.Forms.NavigateEventHandler(this.dataGrid1_Navigate);
      // 
      // mSpread
      // 
      this.mSpread.AccessibleDescription = resources.GetString("mSpread.AccessibleDescription");
      this.mSpread.AccessibleName = resources.GetString("mSpread.AccessibleName");
      this.mSpread.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpread.Anchor")));
      this.mSpread.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSpread.BackgroundImage")));
      this.mSpread.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpread.Dock")));
      this.errorProvider1.SetError(this.mSpread, resources.GetString("mSpread.Error"));
      this.errorProvider1.SetIconAlignment(this.mSpread, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mSpread.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mSpread, ((int)(resources.GetObject("mSpread.IconPadding"))));
      this.mSpread.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpread.ImeMode")));
      this.mSpread.Location = ((System.Drawing.Point)(resources.GetObject("mSpread.Location")));
      this.mSpread.Name = "mSpread";
      this.mSpread.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSpread.OcxState")));
      this.mSpread.RightToLeft = ((bool)(resources.GetObject("mSpread.RightToLeft")));
      this.mSpread.Size = ((System.Drawing.Size)(resources.GetObject("mSpread.Size")));
      this.mSpread.TabIndex = ((int)(resources.GetObject("mSpread.TabIndex")));
      this.mSpread.TabStop = false;
      this.mSpread.Visible = ((bool)(resources.GetObject("mSpread.Visible")));
      // 
      // cmdPrintPreview
      // 
      this.cmdPrintPreview.AccessibleDescription = resources.GetString("cmdPrintPreview.AccessibleDescription");
      this.cmdPrintPreview.AccessibleName = resources.GetString("cmdPrintPreview.AccessibleName");
      this.cmdPrintPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdPrintPreview.Anchor")));
      this.cmdPrintPreview.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdPrintPreview.BackgroundImage")));
      this.cmdPrintPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdPrintPreview.Dock")));
      this.cmdPrintPreview.Enabled = ((bool)(resources.GetObject("cmdPrintPreview.Enabled")));
      this.errorProvider1.SetError(this.cmdPrintPreview, resources.GetString("cmdPrintPreview.Error"));
      this.cmdPrintPreview.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdPrintPreview.FlatStyle")));
      this.cmdPrintPreview.Font = ((System.Drawing.Font)(resources.GetObject("cmdPrintPreview.Font")));
      this.errorProvider1.SetIconAlignment(this.cmdPrintPreview, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdPrintPreview.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.cmdPrintPreview, ((int)(resources.GetObject("cmdPrintPreview.IconPadding"))));
      this.cmdPrintPreview.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintPreview.Image")));
      this.cmdPrintPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintPreview.ImageAlign")));
      this.cmdPrintPreview.ImageIndex = ((int)(resources.GetObject("cmdPrintPreview.ImageIndex")));
      this.cmdPrintPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdPrintPreview.ImeMode")));
      this.cmdPrintPreview.Location = ((System.Drawing.Point)(resources.GetObject("cmdPrintPreview.Location")));
      this.cmdPrintPreview.Name = "cmdPrintPreview";
      this.cmdPrintPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdPrintPreview.RightToLeft")));
      this.cmdPrintPreview.Size = ((System.Drawing.Size)(resources.GetObject("cmdPrintPreview.Size")));
      this.cmdPrintPreview.TabIndex = ((int)(resources.GetObject("cmdPrintPreview.TabIndex")));
      this.cmdPrintPreview.Text = resources.GetString("cmdPrintPreview.Text");
      this.cmdPrintPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdPrintPreview.TextAlign")));
      this.cmdPrintPreview.Visible = ((bool)(resources.GetObject("cmdPrintPreview.Visible")));
      this.cmdPrintPreview.Click += new System.EventHandler(this.cmdPrintPreview_Click);
      // 
      // cmdCopy
      // 
      this.cmdCopy.AccessibleDescription = resources.GetString("cmdCopy.AccessibleDescription");
      this.cmdCopy.AccessibleName = resources.GetString("cmdCopy.AccessibleName");
      this.cmdCopy.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCopy.Anchor")));
      this.cmdCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCopy.BackgroundImage")));
      this.cmdCopy.Cursor = System.Windows.Forms.Cursors.Default;
      this.cmdCopy.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCopy.Dock")));
      this.cmdCopy.Enabled = ((bool)(resources.GetObject("cmdCopy.Enabled")));
      this.errorProvider1.SetError(this.cmdCopy, resources.GetString("cmdCopy.Error"));
      this.cmdCopy.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cmdCopy.FlatStyle")));
      this.cmdCopy.Font = ((System.Drawing.Font)(resources.GetObject("cmdCopy.Font")));
      this.errorProvider1.SetIconAlignment(this.cmdCopy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmdCopy.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.cmdCopy, ((int)(resources.GetObject("cmdCopy.IconPadding"))));
      this.cmdCopy.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopy.Image")));
      this.cmdCopy.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdCopy.ImageAlign")));
      this.cmdCopy.ImageIndex = ((int)(resources.GetObject("cmdCopy.ImageIndex")));
      this.cmdCopy.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCopy.ImeMode")));
      this.cmdCopy.Location = ((System.Drawing.Point)(resources.GetObject("cmdCopy.Location")));
      this.cmdCopy.Name = "cmdCopy";
      this.cmdCopy.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCopy.RightToLeft")));
      this.cmdCopy.Size = ((System.Drawing.Size)(resources.GetObject("cmdCopy.Size")));
      this.cmdCopy.TabIndex = ((int)(resources.GetObject("cmdCopy.TabIndex")));
      this.cmdCopy.Text = resources.GetString("cmdCopy.Text");
      this.cmdCopy.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cmdCopy.TextAlign")));
      this.cmdCopy.Visible = ((bool)(resources.GetObject("cmdCopy.Visible")));
      this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
      // 
      // mTermGroup
      // 
      this.mTermGroup.AccessibleDescription = resources.GetString("mTermGroup.AccessibleDescription");
      this.mTermGroup.AccessibleName = resources.GetString("mTermGroup.AccessibleName");
      this.mTermGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTermGroup.Anchor")));
      this.mTermGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTermGroup.BackgroundImage")));
      this.mTermGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.mTermCaption2,
            this.mTermEnd,
            this.mTermStart,
            this.mTermCaption});
      this.mTermGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTermGroup.Dock")));
      this.mTermGroup.Enabled = ((bool)(resources.GetObject("mTermGroup.Enabled")));
      this.errorProvider1.SetError(this.mTermGroup, resources.GetString("mTermGroup.Error"));
      this.mTermGroup.Font = ((System.Drawing.Font)(resources.GetObject("mTermGroup.Font")));
      this.errorProvider1.SetIconAlignment(this.mTermGroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTermGroup.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mTermGroup, ((int)(resources.GetObject("mTermGroup.IconPadding"))));
      this.mTermGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTermGroup.ImeMode")));
      this.mTermGroup.Location = ((System.Drawing.Point)(resources.GetObject("mTermGroup.Location")));
      this.mTermGroup.Name = "mTermGroup";
      this.mTermGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTermGroup.RightToLeft")));
      this.mTermGroup.Size = ((System.Drawing.Size)(resources.GetObject("mTermGroup.Size")));
      this.mTermGroup.TabIndex = ((int)(resources.GetObject("mTermGroup.TabIndex")));
      this.mTermGroup.TabStop = false;
      this.mTermGroup.Text = resources.GetString("mTermGroup.Text");
      this.mTermGroup.Visible = ((bool)(resources.GetObject("mTermGroup.Visible")));
      // 
      // mTermCaption2
      // 
      this.mTermCaption2.AccessibleDescription = resources.GetString("mTermCaption2.AccessibleDescription");
      this.mTermCaption2.AccessibleName = resources.GetString("mTermCaption2.AccessibleName");
      this.mTermCaption2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTermCaption2.Anchor")));
      this.mTermCaption2.AutoSize = ((bool)(resources.GetObject("mTermCaption2.AutoSize")));
      this.mTermCaption2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTermCaption2.Dock")));
      this.mTermCaption2.Enabled = ((bool)(resources.GetObject("mTermCaption2.Enabled")));
      this.errorProvider1.SetError(this.mTermCaption2, resources.GetString("mTermCaption2.Error"));
      this.mTermCaption2.Font = ((System.Drawing.Font)(resources.GetObject("mTermCaption2.Font")));
      this.errorProvider1.SetIconAlignment(this.mTermCaption2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTermCaption2.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mTermCaption2, ((int)(resources.GetObject("mTermCaption2.IconPadding"))));
      this.mTermCaption2.Image = ((System.Drawing.Image)(resources.GetObject("mTermCaption2.Image")));
      this.mTermCaption2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mTermCaption2.ImageAlign")));
      this.mTermCaption2.ImageIndex = ((int)(resources.GetObject("mTermCaption2.ImageIndex")));
      this.mTermCaption2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTermCaption2.ImeMode")));
      this.mTermCaption2.Location = ((System.Drawing.Point)(resources.GetObject("mTermCaption2.Location")));
      this.mTermCaption2.Name = "mTermCaption2";
      this.mTermCaption2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTermCaption2.RightToLeft")));
      this.mTermCaption2.Size = ((System.Drawing.Size)(resources.GetObject("mTermCaption2.Size")));
      this.mTermCaption2.TabIndex = ((int)(resources.GetObject("mTermCaption2.TabIndex")));
      this.mTermCaption2.Text = resources.GetString("mTermCaption2.Text");
      this.mTermCaption2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mTermCaption2.TextAlign")));
      this.mTermCaption2.Visible = ((bool)(resources.GetObject("mTermCaption2.Visible")));
      // 
      // mTermEnd
      // 
      this.mTermEnd.AccessibleDescription = resources.GetString("mTermEnd.AccessibleDescription");
      this.mTermEnd.AccessibleName = resources.GetString("mTermEnd.AccessibleName");
      this.mTermEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTermEnd.Anchor")));
      this.mTermEnd.AutoSize = ((bool)(resources.GetObject("mTermEnd.AutoSize")));
      this.mTermEnd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTermEnd.BackgroundImage")));
      this.mTermEnd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTermEnd.Dock")));
      this.mTermEnd.Enabled = ((bool)(resources.GetObject("mTermEnd.Enabled")));
      this.errorProvider1.SetError(this.mTermEnd, resources.GetString("mTermEnd.Error"));
      this.mTermEnd.Font = ((System.Drawing.Font)(resources.GetObject("mTermEnd.Font")));
      this.errorProvider1.SetIconAlignment(this.mTermEnd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTermEnd.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mTermEnd, ((int)(resources.GetObject("mTermEnd.IconPadding"))));
      this.mTermEnd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTermEnd.ImeMode")));
      this.mTermEnd.Location = ((System.Drawing.Point)(resources.GetObject("mTermEnd.Location")));
      this.mTermEnd.MaxLength = ((int)(resources.GetObject("mTermEnd.MaxLength")));
      this.mTermEnd.Multiline = ((bool)(resources.GetObject("mTermEnd.Multiline")));
      this.mTermEnd.Name = "mTermEnd";
      this.mTermEnd.PasswordChar = ((char)(resources.GetObject("mTermEnd.PasswordChar")));
      this.mTermEnd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTermEnd.RightToLeft")));
      this.mTermEnd.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTermEnd.ScrollBars")));
      this.mTermEnd.Size = ((System.Drawing.Size)(resources.GetObject("mTermEnd.Size")));
      this.mTermEnd.TabIndex = ((int)(resources.GetObject("mTermEnd.TabIndex")));
      this.mTermEnd.Text = resources.GetString("mTermEnd.Text");
      this.mTermEnd.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTermEnd.TextAlign")));
      this.mTermEnd.Visible = ((bool)(resources.GetObject("mTermEnd.Visible")));
      this.mTermEnd.WordWrap = ((bool)(resources.GetObject("mTermEnd.WordWrap")));
      // 
      // mTermStart
      // 
      this.mTermStart.AccessibleDescription = resources.GetString("mTermStart.AccessibleDescription");
      this.mTermStart.AccessibleName = resources.GetString("mTermStart.AccessibleName");
      this.mTermStart.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTermStart.Anchor")));
      this.mTermStart.AutoSize = ((bool)(resources.GetObject("mTermStart.AutoSize")));
      this.mTermStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTermStart.BackgroundImage")));
      this.mTermStart.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTermStart.Dock")));
      this.mTermStart.Enabled = ((bool)(resources.GetObject("mTermStart.Enabled")));
      this.errorProvider1.SetError(this.mTermStart, resources.GetString("mTermStart.Error"));
      this.mTermStart.Font = ((System.Drawing.Font)(resources.GetObject("mTermStart.Font")));
      this.errorProvider1.SetIconAlignment(this.mTermStart, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTermStart.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mTermStart, ((int)(resources.GetObject("mTermStart.IconPadding"))));
      this.mTermStart.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTermStart.ImeMode")));
      this.mTermStart.Location = ((System.Drawing.Point)(resources.GetObject("mTermStart.Location")));
      this.mTermStart.MaxLength = ((int)(resources.GetObject("mTermStart.MaxLength")));
      this.mTermStart.Multiline = ((bool)(resources.GetObject("mTermStart.Multiline")));
      this.mTermStart.Name = "mTermStart";
      this.mTermStart.PasswordChar = ((char)(resources.GetObject("mTermStart.PasswordChar")));
      this.mTermStart.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTermStart.RightToLeft")));
      this.mTermStart.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTermStart.ScrollBars")));
      this.mTermStart.Size = ((System.Drawing.Size)(resources.GetObject("mTermStart.Size")));
      this.mTermStart.TabIndex = ((int)(resources.GetObject("mTermStart.TabIndex")));
      this.mTermStart.Text = resources.GetString("mTermStart.Text");
      this.mTermStart.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTermStart.TextAlign")));
      this.mTermStart.Visible = ((bool)(resources.GetObject("mTermStart.Visible")));
      this.mTermStart.WordWrap = ((bool)(resources.GetObject("mTermStart.WordWrap")));
      // 
      // mTermCaption
      // 
      this.mTermCaption.AccessibleDescription = resources.GetString("mTermCaption.AccessibleDescription");
      this.mTermCaption.AccessibleName = resources.GetString("mTermCaption.AccessibleName");
      this.mTermCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTermCaption.Anchor")));
      this.mTermCaption.AutoSize = ((bool)(resources.GetObject("mTermCaption.AutoSize")));
      this.mTermCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTermCaption.Dock")));
      this.mTermCaption.Enabled = ((bool)(resources.GetObject("mTermCaption.Enabled")));
      this.errorProvider1.SetError(this.mTermCaption, resources.GetString("mTermCaption.Error"));
      this.mTermCaption.Font = ((System.Drawing.Font)(resources.GetObject("mTermCaption.Font")));
      this.errorProvider1.SetIconAlignment(this.mTermCaption, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTermCaption.IconAlignment"))));
      this.errorProvider1.SetIconPadding(this.mTermCaption, ((int)(resources.GetObject("mTermCaption.IconPadding"))));
      this.mTermCaption.Image = ((System.Drawing.Image)(resources.GetObject("mTermCaption.Image")));
      this.mTermCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mTermCaption.ImageAlign")));
      this.mTermCaption.ImageIndex = ((int)(resources.GetObject("mTermCaption.ImageIndex")));
      this.mTermCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTermCaption.ImeMode")));
      this.mTermCaption.Location = ((System.Drawing.Point)(resources.GetObject("mTermCaption.Location")));
      this.mTermCaption.Name = "mTermCaption";
      this.mTermCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTermCaption.RightToLeft")));
      this.mTermCaption.Size = ((System.Drawing.Size)(resources.GetObject("mTermCaption.Size")));
      this.mTermCaption.TabIndex = ((int)(resources.GetObject("mTermCaption.TabIndex")));
      this.mTermCaption.Text = resources.GetString("mTermCaption.Text");
      this.mTermCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mTermCaption.TextAlign")));
      this.mTermCaption.Visible = ((bool)(resources.GetObject("mTermCaption.Visible")));
      // 
      // DPfCDataList
      // 
      this.AcceptButton = this.cmdPrint;
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.CancelButton = this.cmdClose;
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.mTermGroup,
            this.cmdCopy,
            this.cmdPrintPreview,
            this.mSpread,
            this.cmdClose,
            this.cmdPrint});
      this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimizeBox = false;
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "DPfCDataList";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.ShowInTaskbar = false;
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.Visible = ((bool)(resources.GetObject("$this.Visible")));
      ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpread)).EndInit();
      this.mTermGroup.ResumeLayout(false);
      this.ResumeLayout(false);

  }
  #endregion

  #region "イベント プロシージャ"
  /// <summary>終了ボタンを押したときのイベント</summary>
  private void cmdClose_Click(object sender, System.EventArgs e) {
    //ﾌｫｰﾑの終了
    this.Close();
  }
  /// <summary>印刷ボタンを押したときのイベント</summary>
  private void cmdPrint_Click(object sender, System.EventArgs e) {
    // The same routine serves printing and preview; false sends the document straight to the
    // printer after the dialog.
    PrintExcute(false);
  }

  /// <summary>
  /// Returns true at once when the spread has fewer than 500 rows. Otherwise it counts the in-range
  /// rows (stopping at the first date after the end) and asks for confirmation when there are 500
  /// or more, with No as the default button.
  /// </summary>
  private bool ChkPrint() {
    int targetcnt = 0;
    string rowdate = "";
    if (mSpread.MaxRows >= 500) {
      for (int printCnt = 1; printCnt <= mSpread.MaxRows; printCnt++) {
        mSpread.Row = printCnt;
        if (mChartType == 28) {
          mSpread.Col = 2;
          if (Convert.ToInt32((mSpread.Text).Substring(0, 2)) < NUMBER_COL_WIDTH) {
            rowdate = "20" + mSpread.Text;
          } else {
            rowdate = "19" + mSpread.Text;
          }
        } else {
          mSpread.Col = 1;
          rowdate = mSpread.Text;
        }
        if (DateTime.Parse(rowdate) >= DateTime.Parse(mTermStartDate)) {
          if (DateTime.Parse(rowdate) <= DateTime.Parse(mTermEndDate)) {
            targetcnt += 1;
          } else {
            break;
          }
        }
      }
    } else {
      return true;
    }

    if (targetcnt >= 500) {
      DialogResult r = MessageBox.Show(this, this.Text + "\nデータ件数が５００件以上あります。\nデータ量が多いと処理にしばらく時間がかかることがありますが、よろしいでしょうか？\n", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
      if (r == DialogResult.Yes) {
        return true;
      } else {
        return false;
      }
    } else {
      return true;
    }

  }

  #region "スプレッド"
  private void dataGrid1_Navigate(object sender, NavigateEventArgs ne) {
  }

  /// <summary>スプレッド初期化</summary>
  private void SpreadInit() {
    // Sets the grid read-only with an arrow cursor, and lets the user resize columns only.
    mSpread.ReDraw = false;
    mSpread.OperationMode = FPSpread.OperationModeConstants.OperationModeRead;
    mSpread.CursorStyle = FPSpread.CursorStyleConstants.CursorStyleArrow;
    mSpread.CursorType = FPSpread.CursorTypeConstants.CursorTypeDefault;
    mSpread.UserResize = FPSpread.UserResizeConstants.UserResizeCol;
    mSpread.ReDraw = true;
  }
  #endregion

  /// <summary>印刷プレビューボタンを押したときのイベント</summary>
  private void cmdPrintPreview_Click(object sender, System.EventArgs e) {
    // True makes PrintExcute show the preview window instead of printing.
    PrintExcute(true);
  }

  /// <summary>入力された文字列がDate型の表現となっているかどうか</summary>
  private bool IsDate(string Date) {
    // Accepts 8 to 10 characters made of digits, with '/' allowed only at index 4 or 7. It then
    // needs zero or two slashes and exactly 8 digits, so YYYYMMDD and YYYY/MM/DD pass. YYYY/M/D
    // fails because its second slash is at index 6, which is why ChkDate pads it first.
    int slashCount = 0;
    if (Date.Length > 10 || Date.Length < 8) {
      return false;
    } else {
      System.Char[] argchr = Date.ToCharArray();
      string DateString = "";
      for (int j = 0; j < argchr.GetUpperBound(0) + 1; j++) {
        //入力された文字列の都合、半角のみで判定する
        if (argchr[j] >= '0' && argchr[j] <= '9') {
          DateString = DateString + argchr[j];
        } else {
          if (j == 4 || j == 7) {
            if (argchr[j].ToString() == "/") {
              slashCount += 1;
              continue;
            } else {
              return false;
            }
          } else {
            return false;
          }
        }
      }

      switch (slashCount) {
        case 2:
        case 0:
          if (DateString.Length != 8) {
            return false;
          } else {
            DateTime parseDate;
            // The digits are rebuilt as yyyy/MM/dd, so DateTime.Parse decides whether the month
            // and day actually exist.
            Date = DateString.Substring(0, 4) + "/" + DateString.Substring(4, 2) + "/" + DateString.Substring(6, 2);

            try {
              parseDate = DateTime.Parse(Date);
            } catch {
              return false;
            }
            return true;
          }
      }
    }
    return false;
  }

  /// <summary>印刷またはプレビューを行う</summary>

  private void PrintExcute(bool previewFlg) {
    //印刷対象日付
    mTermStartDate = mTermStart.Text;
    // These raw texts are replaced with the normalized yyyy/MM/dd forms by ChkDate once validation
    // passes.
    mTermEndDate = mTermEnd.Text;

    //指定された印刷対象日付が入力テキストに沿っているか判定
    if (!ChkDate()) return;

    //印刷を止められたら終了
    if (!ChkPrint()) return;

    DPrintDocumentEx pdc; //印刷ドキュメント
    // The preview window is created in both modes but is attached to the document only when
    // previewing.
    PrintPreviewDialog prw = new PrintPreviewDialog();

    //ヘッダなどの設定
    DPrintSettings pdc_Option = new DPrintSettings();
    pdc_Option.Header = DPrintSettings.GetHeaderStr(); //ヘッダ文字列
    // Header and footer margins are in dots between those texts and the printed area.
    pdc_Option.HeaderMargin = 20; //ヘッダと印字領域との間のドット数
    pdc_Option.HeaderLayout = DPrintSettings.GetHeaderLayout(); //ヘッダレイアウト
    pdc_Option.Footer = DPrintSettings.GetFooterStr(); //フッタ文字列
    pdc_Option.FooterMargin = 20; //フッタと印字領域との間のドット数
    pdc_Option.FooterLayout = DPrintSettings.GetFooterLayout(); //フッタレイアウト
    pdc_Option.HeaderFont = new System.Drawing.Font(PRINT_FONT, 12); //ヘッダフォント
    pdc_Option.HeaderPageCountFont = new System.Drawing.Font(PRINT_FONT, 10); //ヘッダページ数フォント
    pdc_Option.HeaderDateTimeFont = new System.Drawing.Font(PRINT_FONT, 10); //ヘッダ日時フォント
    pdc_Option.FooterFont = new System.Drawing.Font(PRINT_FONT, 10); //フッタフォント
    pdc_Option.BodyFont = new System.Drawing.Font(PRINT_FONT, 10); //ボディフォント
    pdc_Option.SubHeaderFont = new System.Drawing.Font(PRINT_FONT, 10); //サブヘッダフォント
    pdc_Option.RowHeaderFont = new System.Drawing.Font(PRINT_FONT, 10); //行ヘッダフォント
    pdc_Option.PrtColorMode = DPrintSettings.GetPrintColorMode(); // ページ全体のカラー／白黒モード

    //印刷オプションを設定した状態で印刷ドキュメントを作成（表題付き）
    if (previewFlg) {
      prw.Icon = (System.Drawing.Icon)this.Icon.Clone();
      // In preview mode the window is passed to the document's constructor so it can show the
      // title.
      pdc = new DPrintDocumentEx(pdc_Option, prw); //タイトルの表示用にIPreviewをｺﾝｽﾄﾗｸﾀに渡す
    } else {
      pdc = new DPrintDocumentEx(pdc_Option);
    }

    pdc.PrinterSettings.Collate = true;

    // DPrintDocument 側の PageSettings を設定
    DPfMainView mMainView = null;
    // ViewContainer の内容を検索、投資判断ＭＡＩＮ画面を見つける
    foreach (DView v in DViewContainer.Instance) {
      // Uses the page settings of the first DPfMainView in the view container; without one,
      // 50-unit margins (PageSettings margins are in hundredths of an inch) are used on a new
      // PageSettings.
      if (v is DPfMainView) {
        mMainView = (DPfMainView)v;
        break;
      }
    }
    if (mMainView != null) {
      pdc.DefaultPageSettings = mMainView.PageSettings;
    } else {
      // 既定のマージンは 50 にしてみる
      System.Drawing.Printing.PageSettings ps = new System.Drawing.Printing.PageSettings();
      ps.Margins = new Margins(50, 50, 50, 50);
      pdc.DefaultPageSettings = ps;
    }
    // 横向き等は、印刷ダイアログ表示前に行うため、下記を記述。
    pdc.DefaultPageSettings.Landscape = false;

    // Both counters are set to zero before the dialog.
    RowCount = 0;
    mPrintNextRow = 0;
    // 印刷ダイアログを表示
    PrintDialog dlg = new PrintDialog();
    dlg.Document = (System.Drawing.Printing.PrintDocument)pdc;
    // Cancelling the dialog returns before the document is configured or this form is added.
    if (dlg.ShowDialog() == DialogResult.Cancel) {
      return;
    }

    //ヘッダ前段部の描画
    pdc.PluralMode = false; //複数枚印刷モード解除（常に今のフォームの内容を印刷する）
    // The job name is built from the window title, which holds the stock and contract text.
    pdc.DocumentName = "データ一覧 " + this.Text; //ドキュメントの名前
    //ヘッダに最大ページ数を表示する場合は必須 ---------------------------------
    pdc.GetMaxPageMode = true;
    DPrintSettings.SetExColorMode(pdc);
    //------------------------------------------------------------
    pdc.Add(this); //ドキュメントにこのフォームを登録

    // Preview opens a modal 700 x 600 window centered on the screen; printing starts the job
    // directly.
    if (previewFlg == true) {    //印刷プレビュー表示
      prw.Document = pdc;

      prw.Height = 600;
      prw.Width = 700;
      prw.StartPosition = FormStartPosition.CenterScreen;
      prw.ShowInTaskbar = true;
      prw.ShowDialog();
    } else {                             //印刷
      pdc.Print();  //印刷の実行
    }
  }

  /// <summary>クリップボードへの貼り付け</summary>
  public void ClipboardCopy() {
    // Builds the CSV once: the title line, the header names from spread row 0, then the data rows
    // with cells joined by ','. Rows are gathered in chunks that are flushed to mCsvArray whenever
    // the row index is a multiple of 100 (row 0 alone, then rows 1-100, and so on), and the last
    // row has no trailing newline.
    this.Cursor = Cursors.WaitCursor;
    try {
      if (mCsv == "") {
        //行数分のループ
        string strRows = "";
        for (int rowCount = 0; rowCount < mSpread.MaxRows; rowCount++) {
          //列数分のループ
          for (int colCount = 0; colCount < mSpread.MaxCols; colCount++) {
            mSpread.Row = rowCount + 1;
            mSpread.Col = colCount + 1;
            strRows += mSpread.Text;
            if (colCount < mSpread.MaxCols - 1) {
              strRows += ",";
            }
          }
          //一行が終わったら改行
          if (rowCount < mSpread.MaxRows - 1) {
            strRows += "\n";
            if ((rowCount % 100) == 0) {
              mCsvArray.Add(strRows);
              strRows = "";
            }
          } else {
            mCsvArray.Add(strRows);
          }
        }
        mCsv = this.Text.Trim() + "\n";
        //項目行
        for (int nameCount = 1; nameCount <= mSpread.MaxCols; nameCount++) {
          mSpread.Row = 0;
          mSpread.Col = nameCount;
          mCsv += mSpread.Text;
          if (nameCount < mSpread.MaxCols) {
            mCsv += ",";
          } else {
            mCsv += "\n";
          }
        }
        foreach (string strRow in mCsvArray) {
          mCsv += strRow;
        }
      }
      //CSV形式でクリップボードにセットする
      Clipboard.SetDataObject(mCsv);
      // Any exception while building or copying is swallowed; the only effect is that the cursor
      // is restored.
      this.Cursor = Cursors.Default;

    } catch {
      this.Cursor = Cursors.Default;
    }
  }

  /// <summary>Stringの数値中に含まれるカンマを削除する</summary>
  private string RemovalPause(string afterRatio) {
    return afterRatio.Replace(",", "");
  }

  /// <summary>入力された印刷日付の有効確認を行う</summary>
  private bool ChkDate() {
    // Pads single-digit month or day so IsDate can accept the text. Nine characters have exactly
    // one single digit: YYYY/M/DD pads the month and keeps the day, and YYYY/MM/D pads the day.
    string StrTermStart = "";
    if (mTermStart.Text.Length == 8) {
      // Eight characters with a slash means single-digit month and day: "2005/8/1" becomes
      // "2005/08/01". Non-digits here leave the text as typed, so IsDate rejects it.
      if (mTermStart.Text.IndexOf("/") >= 0) { //2005/8/1
        try {
          StrTermStart = mTermStart.Text.Substring(0, 5);
          StrTermStart = StrTermStart + Convert.ToInt16(mTermStart.Text.Substring(5, 1)).ToString("00") + "/";
          StrTermStart += Convert.ToInt16(mTermStart.Text.Substring(7)).ToString("00");
        } catch (FormatException) {
          StrTermStart = mTermStart.Text;
        }
      } else {
        StrTermStart = mTermStart.Text;   //20051201
      }
    } else if (mTermStart.Text.Length == 9) {
      // The month part is the text between index 5 and the next '/'; its length decides whether
      // the month or the day gets the leading zero.
      if (mTermStart.Text.IndexOf("/") >= 0) { //2005/8/21
        StrTermStart = mTermStart.Text.Substring(0, 5);
        if (mTermStart.Text.Substring(5, mTermStart.Text.IndexOf("/", 5) - 5).Length == 1) {
          StrTermStart = StrTermStart + Convert.ToInt16(mTermStart.Text.Substring(5, mTermStart.Text.IndexOf("/", 5) - 5)).ToString("00") + "/";
          StrTermStart += mTermStart.Text.Substring(7);
        } else {
          StrTermStart = StrTermStart + mTermStart.Text.Substring(5, 2) + "/";
          StrTermStart += Convert.ToInt16(mTermStart.Text.Substring(8)).ToString("00");
        }
      } else {
        StrTermStart = mTermStart.Text;   //20051201
      }
    } else {
      StrTermStart = mTermStart.Text;
    }

    string StrTermEnd = "";
    // Same normalization as for the start date, applied to the end box.
    if (mTermEnd.Text.Length == 8) {
      if (mTermEnd.Text.IndexOf("/") >= 0) { //2005/8/1
        try {
          StrTermEnd = mTermEnd.Text.Substring(0, 5);
          StrTermEnd = StrTermEnd + Convert.ToInt16(mTermEnd.Text.Substring(5, 1)).ToString("00") + "/";
          StrTermEnd += Convert.ToInt16(mTermEnd.Text.Substring(7)).ToString("00");
        } catch (FormatException) {
          StrTermEnd = mTermEnd.Text;
        }
      } else {
        StrTermEnd = mTermEnd.Text;   //20051201
      }
    } else if (mTermEnd.Text.Length == 9) {
      if (mTermEnd.Text.IndexOf("/") >= 0) { //2005/8/21
        StrTermEnd = mTermEnd.Text.Substring(0, 5);
        if (mTermEnd.Text.Substring(5, mTermEnd.Text.IndexOf("/", 5) - 5).Length == 1) {
          StrTermEnd = StrTermEnd + Convert.ToInt16(mTermEnd.Text.Substring(5, mTermEnd.Text.IndexOf("/", 5) - 5)).ToString("00") + "/";
          StrTermEnd += mTermEnd.Text.Substring(7);
        } else {
          StrTermEnd = StrTermEnd + mTermEnd.Text.Substring(5, 2) + "/";
          StrTermEnd += Convert.ToInt16(mTermEnd.Text.Substring(8)).ToString("00");
        }
      } else {
        StrTermEnd = mTermEnd.Text;   //20051201
      }
    } else {
      StrTermEnd = mTermEnd.Text;
    }

    //入力されたものの形式がおかしい
    if (!IsDate(StrTermStart)) {
      DialogResult r = Dorriren.Core.DSystemStatus.Instance.ShowMessage("印刷対象日付:\n印刷対象期間 開始日付の入力が正しくありません。\n「YYYY/MM/DD」、「YYYY/M/D」または「YYYYMMDD」で入力してください。", System.Windows.Forms.Application.ProductName
          , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      // Focus returns to the faulty box with its text selected, so the user can retype it at once.
      mTermStart.Focus();
      mTermStart.Select(0, mTermStart.TextLength);
      return false;
    } else if (!IsDate(StrTermEnd)) {
      DialogResult r = Dorriren.Core.DSystemStatus.Instance.ShowMessage("印刷対象日付:\n印刷対象期間 終了日付の入力が正しくありません。\n「YYYY/MM/DD」、「YYYY/M/D」または「YYYYMMDD」で入力してください。", System.Windows.Forms.Application.ProductName
          , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      mTermEnd.Focus();
      mTermEnd.Select(0, mTermEnd.TextLength);
      return false;
    } else {
      //日付をmTermStartDateとmTermEndDateに保存
      if (StrTermStart.Length == 8) {
        // An 8-character text that passed IsDate is YYYYMMDD and gets slashes; other passing forms
        // are already YYYY/MM/DD.
        mTermStartDate = StrTermStart.Substring(0, 4) + "/" + StrTermStart.Substring(4, 2) + "/" + StrTermStart.Substring(6, 2);
      } else {
        mTermStartDate = StrTermStart;
      }
      if (StrTermEnd.Length == 8) {
        mTermEndDate = StrTermEnd.Substring(0, 4) + "/" + StrTermEnd.Substring(4, 2) + "/" + StrTermEnd.Substring(6, 2);
      } else {
        mTermEndDate = StrTermEnd;
      }

      //日付の大小を判定
      if (DateTime.Parse(mTermStartDate) > DateTime.Parse(mTermEndDate)) {
        // An inverted range is rejected; a range of one day, with start equal to end, is allowed.
        DialogResult r = Dorriren.Core.DSystemStatus.Instance.ShowMessage("印刷対象日付:\n印刷対象開始日付は終了日付より古い日付を入力してください。", System.Windows.Forms.Application.ProductName
            , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        mTermStart.Focus();
        mTermStart.Select(0, mTermStart.TextLength);
        return false;
      } else {
        //その対象になる一覧の範囲内にあるかどうか判定
        String termStartDate;
        String termEndDate;

        // The range must lie within the first and last spread row dates, read in the same way as
        // in RefreshList, which relies on the first row being the earliest.
        if (mChartType == 28) {
          mSpread.Col = 2;
          mSpread.Row = 1;
          if (Convert.ToInt32((mSpread.Text).Substring(0, 2)) < NUMBER_COL_WIDTH) {
            termStartDate = "20" + mSpread.Text;
          } else {
            termStartDate = "19" + mSpread.Text;
          }

          mSpread.Row = mSpread.MaxRows;
          if (Convert.ToInt32((mSpread.Text).Substring(0, 2)) < NUMBER_COL_WIDTH) {
            termEndDate = "20" + mSpread.Text;
          } else {
            termEndDate = "19" + mSpread.Text;
          }
        } else {
          mSpread.Col = 1;
          mSpread.Row = 1;
          termStartDate = mSpread.Text;

          mSpread.Row = mSpread.MaxRows;
          termEndDate = mSpread.Text;
        }
        // A start before the first row or an end after the last row fails, and focus goes to the
        // start box.
        if (DateTime.Parse(termStartDate) > DateTime.Parse(mTermStartDate) || DateTime.Parse(termEndDate) < DateTime.Parse(mTermEndDate)) {
          DialogResult r = Dorriren.Core.DSystemStatus.Instance.ShowMessage("印刷対象日付:\n印刷対象期間 日付はデータ一覧の表示期間内で入力してください。", System.Windows.Forms.Application.ProductName
              , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          mTermStart.Focus();
          mTermStart.Select(0, mTermStart.TextLength);
          return false;
        } else {
          return true;
        }
      }
    }
  }

  private void cmdCopy_Click(object sender, System.EventArgs e) {
    ClipboardCopy();
  }
  #endregion

  /// <summary>
  /// Hooked up only in the personal service type; Ctrl+C on the form copies through ClipboardCopy.
  /// </summary>
  private void FormKeyDown(object sender, KeyEventArgs e) {
    if (e.Control && e.KeyCode == Keys.C) {
      ClipboardCopy();
    }
  }

  private void Spread_keyDown(object sender, AxFPSpread._DSpreadEvents_KeyDownEvent e) {
    // 67 is the key code of 'C', and a shift mask of exactly 2 means Ctrl alone, so Ctrl+Shift+C
    // does not copy.
    if ((e.keyCode == 67) && e.shift == 2 && ((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_PERSONAL) {
        ClipboardCopy();
    }
  }
 }
}
