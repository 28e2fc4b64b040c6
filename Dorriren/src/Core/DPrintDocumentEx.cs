/*
 * Lays out a list of IPrintable objects as paginated printed pages, each with a header and an
 * optional footer, on top of the standard PrintDocument event cycle. OnBeginPrint resets the item
 * index and page counter. Each OnPrintPage call then prints the header and passes the same
 * PrintPageEventArgs to the printables in order. It stops when one of them sets HasMorePages and
 * resumes that same item on the next call. When GetMaxPageMode is on, the first OnPrintPage first
 * runs the whole job with drawing switched off to count pages, so the header can show a total. The
 * public Draw* helpers do nothing during that count and use black when ColorMode is off.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;

namespace Dorriren.Core
{
    /// <summary>印刷ドキュメントを拡張したクラス
    /// </summary>
    public class DPrintDocumentEx : PrintDocument 
    {
        /// <summary>複数行かどうかを判定
        /// </summary>
        /// <remarks>HTMLエディターで区切り毎に改行した場合に値をTrueとする</remarks>
        private bool mPluralMode = false;

        /// <summary>色付きで印刷するかどうかを判定
        /// </summary>
        private bool mColorMode = false;

        /// <summary>現在のYの位置
        /// </summary>
        private float mPosY = 0;

        /// <summary>ページ数
        /// </summary>
        private int mPageCount = 0;

        /// <summary>最大ページ数
        /// </summary>
        private int mMaxPageCount = 0;

        /// <summary>印刷するIPrintableオブジェクトの配列
        /// </summary>
        private ArrayList mPrintArray = new ArrayList();

        /// <summary>
        /// Index into mPrintArray of the item being printed; it is not advanced when an item
        /// overflows a page, so the next OnPrintPage call hands the same item back to finish it.
        /// </summary>
        private int mIndex = 0;

        /// <summary>日付やページ数等のヘッダーを印字するかどうかのフラグ
        /// </summary>
        private bool mHeaderFlg = true;

        /// <summary>次のページが存在するかどうかに関わらず、最大ページ数を取得する
        /// </summary>
        private bool mGetMaxPageMode = false;

        /// <summary>描画するかどうか
        /// </summary>
        /// <remarks>ページ数を取得する場合にFalseになる</remarks>
        private bool mDrawFlg = true;       

        /// <summary>印字可能な最大画印字Y座標
        /// </summary>
        private float mDrawBottom = 0;

        /// <summary>印刷設定オブジェクト
        /// </summary>
        private DPrintSettings mPrintSettings = null;

        /// <summary>印刷プレビューダイアログ
        /// </summary>
        private PrintPreviewDialog mPrintPreviewDialog = null;

        /// <summary>最初のページを印刷する為に印刷ダイアログをキャンセルしたかどうか
        /// </summary>
        private bool mFirstFlag = true;

        /// <summary>ヘッダーの印刷が終了したY座標
        /// </summary>
        private float mHeaderEndPosY = 0;

        /// <summary>複数行かどうかを判定プロパティ
        /// </summary>
        public bool PluralMode
        {
            get { return mPluralMode; }
            set { mPluralMode = value; }
        }

        /// <summary>色付きで印刷するかどうかを判定プロパティ
        /// </summary>
        public bool ColorMode
        {
            get {return mColorMode;}
            set { mColorMode = value; }
        }

        /// <summary>現在のYの位置を取得、設定する
        /// </summary>
        public float PosY
        {
            get { return mPosY; }
            set { mPosY = value; }
        }

        /// <summary>ページ数を取得する
        /// </summary>
        public int PageCount
        {
            get { return mPageCount; }
        }

        /// <summary>最大ページ数を取得、または設定する。
        /// </summary>
        /// <exception cref="Exception">
        /// 最大ページ数取得モードの時に最大ページ数を設定することは出来ません。
        /// </exception>
        public int MaxPageCount
        {
            get { return mMaxPageCount; }
            // Setting is refused while a count is pending because LoadMaxPageCount overwrites
            // mMaxPageCount with the counted value.
            set { if(!mGetMaxPageMode) mMaxPageCount = value; else throw new Exception( "最大ページ数取得モードの時に最大ページ数を設定することは出来ません。"); }
        }

        /// <summary>印字可能な最大画印字Y座標を取得する
        /// </summary>
        public float DrawBottom
        {
            // Recomputed at the start of every page in OnPrintPage, so it is only meaningful while
            // a page is being printed.
            get { return mDrawBottom; }
        }

        /// <summary>印刷するIPrintableオブジェクトの配列を取得する
        /// </summary>
        public ArrayList PrintArray
        {
            get { return mPrintArray; }
        }
        
        /// <summary>次のページが存在するかどうかに関わらず、最大ページ数を取得したのかを取得、または設定する
        /// </summary>
        /// <remarks>
        /// 印刷を開始する前に必ず最大ページ数を取得する必要がある
        /// </remarks>
        public bool GetMaxPageMode
        {
            get { return mGetMaxPageMode; }
            // Setting this to true makes the next OnPrintPage run the counting pass;
            // LoadMaxPageCount switches it back off, so it has to be set again before each job
            // that needs a fresh total.
            set { mGetMaxPageMode = value; }
        }

        /// <summary>ヘッダーの終了位置を取得する
        /// </summary>
        public float HeaderEndPosY
        {
            // Includes HeaderMargin, so it is the first Y free for body content on the current
            // page.
            get { return mHeaderEndPosY; }
        }

        /// <summary>描画するかどうかのフラグを取得する
        /// </summary>
        public bool DrawFlg
        {
            get { return mDrawFlg; }
        }

        /// <summary>印刷設定オブジェクトを取得する
        /// </summary>
        public DPrintSettings PrintSettings
        {
            get { return mPrintSettings; }
        }

        /// <summary>印刷プレビューダイアログを設定する
        /// </summary>
        public PrintPreviewDialog PrintPreviewDialog
        {
            set {
                mPrintPreviewDialog = value;
                // Re-arms the one-time wait in OnQueryPageSettings for the newly assigned dialog.
                mFirstFlag = true;
            }
        }

        /// <summary>印刷設定を指定して印刷ドキュメントを新しいオブジェクトで初期化する
        /// </summary>
        /// <param name="ps">印刷設定</param>
        public DPrintDocumentEx(DPrintSettings ps)
        {
            mPrintSettings = ps;
            // With no dialog, OnQueryPageSettings takes the fixed-delay branch instead of watching
            // the active form.
            mPrintPreviewDialog = null;
        }

        /// <summary>印刷設定と印刷プレビューダイアログを指定して印刷ドキュメントを新しいオブジェクトで初期化する
        /// </summary>
        /// <param name="ps">印刷設定</param>
        /// <param name="dialog">印刷プレビューダイアログ</param>
        public DPrintDocumentEx(DPrintSettings ps, PrintPreviewDialog dialog)
        {
            mPrintSettings = ps;
            mPrintPreviewDialog = dialog;
        }

        /// <summary><see cref="Dorriren.Core.IPrintable"/>オブジェクトを追加する
        /// </summary>
        /// <param name="p"><see cref="Dorriren.Core.IPrintable"/>オブジェクト</param>
        public void Add(IPrintable p)
        {
            mPrintArray.Add(p);
        }

        /// <summary>印刷するIPrintableオブジェクトの配列をクリアする
        /// </summary>
        public void Clear()
        {
            mPrintArray.Clear();
        }

        /// <summary>PosYを初期化する
        /// </summary>
        public void PosYClear()
        {
            // Uses DefaultPageSettings rather than the page's own MarginBounds, so per-page margin
            // changes are not reflected here.
            mPosY = DefaultPageSettings.Margins.Top;
        }
        
        /// <summary>文字列を指定した位置に描画する
        /// </summary>
        /// <param name="s">文字列</param>
        /// <param name="f">フォント</param>
        /// <param name="b">ブラシクラス</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="format">文字の配置</param>
        public void DrawString(PrintPageEventArgs e, string s, Font f, Brush b, float x, float y, StringFormat format)
        {
            // mDrawFlg is false during the page-counting pass, so every draw helper returns early
            // while callers still advance PosY and set HasMorePages exactly as in a real pass.
            if (!mDrawFlg) return;
            // In monochrome mode the caller's brush is ignored and the text is drawn in black.
            if (mColorMode)
                e.Graphics.DrawString(s, f, b, x, y, format);
            else
                e.Graphics.DrawString(s, f, Brushes.Black, x, y, format);
        }

        /// <summary>色付き印刷と白黒印刷を指定して文字列を指定した位置に描画する
        /// </summary>
        /// <param name="s">文字列</param>
        /// <param name="f">フォント</param>
        /// <param name="colorBrush">ブラシクラス(色付き)</param>
        /// <param name="monoBrush">ブラシクラス(白黒)</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="format">文字の配置</param>
        public void DrawString(PrintPageEventArgs e, string s, Font f, Brush colorBrush, Brush monoBrush, float x, float y, StringFormat format)
        {
            if (!mDrawFlg) return;
            // Unlike the single-brush overload, the caller chooses the monochrome brush here
            // instead of getting plain black.
            if (mColorMode)
                e.Graphics.DrawString(s, f, colorBrush, x, y, format);
            else
                e.Graphics.DrawString(s, f, monoBrush, x, y, format);
        }

        /// <summary>文字列を指定した位置に描画する
        /// </summary>
        /// <param name="s">文字列</param>
        /// <param name="f">フォント</param>
        /// <param name="b">ブラシクラス</param>
        /// <param name="bounds">表示する範囲</param>
        /// <param name="format">文字の配置</param>
        public void DrawString(PrintPageEventArgs e, string s, Font f, Brush b, RectangleF bounds, StringFormat format)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawString(s, f, b, bounds, format);
            else
                e.Graphics.DrawString(s, f, Brushes.Black, bounds, format);
        }

        /// <summary>色付き印刷と白黒印刷を指定した文字列を指定した位置に描画する
        /// </summary>
        /// <param name="s">文字列</param>
        /// <param name="f">フォント</param>
        /// <param name="b">ブラシクラス</param>
        /// <param name="monoBrush">ブラシクラス(白黒)</param>
        /// <param name="bounds">表示する範囲</param>
        /// <param name="format">文字の配置</param>
        public void DrawString(PrintPageEventArgs e, string s, Font f, Brush b, Brush monoBrush, RectangleF bounds, StringFormat format)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawString(s, f, b, bounds, format);
            else
                e.Graphics.DrawString(s, f, monoBrush, bounds, format);
        }

        /// <summary>線を指定した起点と終点で描画する
        /// </summary>
        /// <param name="printPen">ペンクラス</param>
        /// <param name="x1">起点</param>
        /// <param name="y1">起点</param>
        /// <param name="x2">終点</param>
        /// <param name="y2">終点</param>
        public void DrawLine(PrintPageEventArgs e, Pen printPen, float x1, float y1, float x2, float y2)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawLine(printPen, x1, y1, x2, y2);
            else
            {
                // In black and white mode a copy of the pen passed in is drawn with a black brush.
                using (Pen tPen = (Pen)printPen.Clone())
                {
                    // The pen is cloned so the caller's pen keeps its colour; the using block
                    // disposes only the clone.
                    tPen.Brush = Brushes.Black;
                    e.Graphics.DrawLine(tPen, x1, y1, x2, y2);
                }
            }
        }

        /// <summary>
        /// 色付き印刷と白黒印刷を指定して指定した起点と終点で線を描画する
        /// </summary>
        /// <param name="colorPen">ペンクラス(色付き)</param>
        /// <param name="monoPen">ペンクラス(白黒)</param>
        /// <param name="x1">起点</param>
        /// <param name="y1">起点</param>
        /// <param name="x2">終点</param>
        /// <param name="y2">終点</param>
        public void DrawLine(PrintPageEventArgs e, Pen colorPen, Pen monoPen, float x1, float y1, float x2, float y2)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawLine(colorPen, x1, y1, x2, y2);
            else
                e.Graphics.DrawLine(monoPen, x1, y1, x2, y2);
        }

        /// <summary>指定した座標とサイズで四角形を描画する
        /// </summary>
        /// <param name="printPen">ペンクラス</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="w">横幅</param>
        /// <param name="h">高さ</param>
        public void DrawRectangle(PrintPageEventArgs e, Pen printPen, float x, float y, float w, float h)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawRectangle(printPen, x, y, w, h);
            else
            {
                // As in DrawLine, a black copy of the caller's pen is used.
                using (Pen tPen = (Pen)printPen.Clone())
                {
                    tPen.Brush = Brushes.Black;
                    e.Graphics.DrawRectangle(tPen, x, y, w, h);
                }
            }
        }

        /// <summary>色付き印刷と白黒印刷を指定して指定した座標とサイズで四角形を描画する
        /// </summary>
        /// <param name="colorPen">ペンクラス(色付き)</param>
        /// <param name="monoPen">ペンクラス(白黒)</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <param name="w">横幅</param>
        /// <param name="h">高さ</param>
        public void DrawRectangle(PrintPageEventArgs e, Pen colorPen, Pen monoPen, float x, float y, float w, float h)
        {
            if (!mDrawFlg) return;
            if (mColorMode)
                e.Graphics.DrawRectangle(colorPen, x, y, w, h);
            else
                e.Graphics.DrawRectangle(monoPen, x, y, w, h);
        }

        /// <summary>きめられた四角形の内部を塗り潰す
        /// </summary>
        /// <param name="b">ブラシクラス</param>
        /// <param name="bounds">四角形の位置</param>
        public void FillRectangle(PrintPageEventArgs e, Brush b, RectangleF bounds)
        {
            // Fills ignore ColorMode and use the given brush in both modes.
            if (!mDrawFlg) return;
            e.Graphics.FillRectangle(b, bounds);
        }

        /// <summary>
        /// 指定した座標で指定した画像を描画する
        /// </summary>
        /// <param name="img">画像オブジェクト</param>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        public void DrawImage(PrintPageEventArgs e, Image img, float x, float y)
        {
            // Images are also drawn unchanged in monochrome mode; only the counting pass
            // suppresses them.
            if (!mDrawFlg) return;
            e.Graphics.DrawImage(img, x, y);
        }

        /// <summary>ヘッダーの印刷を行う
        /// </summary>
        public void PrintHeader(PrintPageEventArgs e)
        {
            float tX;

            // Only the title line depends on Header being non-empty; the page number and date
            // lines are printed on every page.
            if (mPrintSettings.Header != "")
            {
                // タイトル
                tX = 0;
                // HeaderLayout 0 aligns left to the margin, 1 centres, 2 aligns right to the
                // margin; any other value leaves tX at 0, the page edge.
                switch (mPrintSettings.HeaderLayout)
                {
                    case 0:
                        tX = e.MarginBounds.Left;
                        break;
                    case 1:
                        // Centres on the full page width, not the margin box; e.g. a width of 850
                        // and a text width of 200 give 425 - 100 = 325.
                        tX = e.PageBounds.Width / 2 - e.Graphics.MeasureString(mPrintSettings.Header, mPrintSettings.HeaderFont).Width / 2;
                        break;
                    case 2:
                        // Right-aligned text ends exactly at MarginBounds.Right; e.g. 800 - 200 =
                        // 600.
                        tX = e.MarginBounds.Right - e.Graphics.MeasureString(mPrintSettings.Header, mPrintSettings.HeaderFont).Width;
                        break;
                }
                // A title wider than the page would give a negative X when centred or
                // right-aligned, so it is pinned to the left edge.
                if (tX < 0) tX = 0;
                DrawString(e, mPrintSettings.Header, mPrintSettings.HeaderFont, Brushes.Black, tX, mPosY, new StringFormat());
                // Each header line moves PosY down by that font's line height so the next line
                // starts directly below it.
                mPosY += mPrintSettings.HeaderFont.GetHeight(e.Graphics);
            }

            StringFormat tFormat = new StringFormat();
            // With a point origin, Far alignment makes the string end at the given X, so the next
            // two lines are right-aligned to the right margin.
            tFormat.Alignment = StringAlignment.Far;

            // ページ番号
            DrawString(e, "Page." + mPageCount.ToString() + "/" + mMaxPageCount.ToString(), mPrintSettings.HeaderPageCountFont, Brushes.Black, e.MarginBounds.Right, mPosY, tFormat);
            // mMaxPageCount is only a real total if the counting pass ran this job; otherwise it
            // keeps whatever value was last set.
            mPosY += mPrintSettings.HeaderPageCountFont.GetHeight(e.Graphics);

            // 印刷日時
            DrawString(e, "印刷日時  " + DateTime.Now.ToString("yyyy年MM月dd日") + " " + DateTime.Now.ToString("H時mm分"), mPrintSettings.HeaderDateTimeFont, Brushes.Black, e.MarginBounds.Right, mPosY, tFormat);          
            mPosY += mPrintSettings.HeaderDateTimeFont.GetHeight(e.Graphics);

            // HeaderMargin adds the gap between the header block and the body.
            mPosY += mPrintSettings.HeaderMargin;

            mHeaderEndPosY = mPosY;
        }

        /// <summary>
        /// フッターを印刷する
        /// </summary>
        public void PrintFooter(PrintPageEventArgs e)
        {
            float tX = 0;
            // Same layout rule as the header, but with no clamp for negative X and no check for an
            // empty footer; callers test Footer before calling.
            switch (mPrintSettings.FooterLayout)
            {
                case 0:
                    tX = e.MarginBounds.Left;
                    break;
                case 1:
                    tX = e.PageBounds.Width / 2 - e.Graphics.MeasureString(mPrintSettings.Footer, mPrintSettings.FooterFont).Width / 2;
                    break;
                case 2:
                    tX = e.MarginBounds.Right - e.Graphics.MeasureString(mPrintSettings.Footer, mPrintSettings.FooterFont).Width;
                    break;
            }
            // The footer is placed so its last line touches the bottom margin, whatever PosY the
            // body reached; PosY is overwritten here.
            mPosY = e.MarginBounds.Bottom - mPrintSettings.FooterFont.GetHeight(e.Graphics);
            DrawString(e, mPrintSettings.Footer, mPrintSettings.FooterFont, Brushes.Black, tX, mPosY, new StringFormat());
        }

        /// <summary>印刷時に発生する
        /// </summary>
        /// <param name="e"><see cref="System.Drawing.Printing.PrintPageEventArgs"/>オブジェクト</param>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Raises the PrintPage event first; during counting this runs once per counted page as
            // well.
            base.OnPrintPage(e);

            // The counting pass replays the whole job through recursive OnPrintPage calls using
            // the same event args, then this call goes on to print page 1 for real.
            if (mGetMaxPageMode)
            {
                // 最大ページ数取得モード

                LoadMaxPageCount(e);

                // Counting consumed all items and pages, so the position is rewound to the first
                // item and page before real printing starts.
                mHeaderFlg = true;
                mIndex = 0;
                mPageCount = 0;

            } 
            // 配列の要素数
            int tJ = mPrintArray.Count;

            // Cleared so that only a printable reporting overflow can request another page.
            e.HasMorePages = false;

            // mHeaderFlg is true at the start of a job and after each page break, so the header is
            // drawn exactly once per page.
            if (mHeaderFlg)
            {
                // Each page starts at the top margin; the line after the page count sets
                // DrawBottom to MarginBounds.Bottom minus FooterMargin minus the footer line
                // height, e.g. 1000 - 20 - 15 = 965.
                PosYClear();

                // 最大Y座標
                mDrawBottom = e.MarginBounds.Bottom - mPrintSettings.FooterMargin - mPrintSettings.FooterFont.GetHeight(e.Graphics);                
                
                // ページ数を増やす
                mPageCount++;

                // ヘッダの印刷
                PrintHeader(e);
                mHeaderFlg = false;
            }

            IPrintable tPrint;
            // Items fill the current page one after another until one overflows or the list runs
            // out; an empty list still produces a single page holding only the header.
            while (!e.HasMorePages && mIndex < tJ)
            {
                tPrint = (IPrintable)mPrintArray[mIndex];

                // The printable draws through this object's helpers, advances PosY, and sets
                // HasMorePages when its content does not fit above DrawBottom.
                tPrint.PrintPage(this, e);

                // The overflowing item keeps mIndex, so it continues on the next page; the loop
                // exits because HasMorePages is now true.
                if (e.HasMorePages)
                {
                    // 次のページへ行く場合

                    // フッターがあれば印刷する
                    if (mPrintSettings.Footer != "") PrintFooter(e);

                    // The next call starts a fresh page with a new header.
                    mHeaderFlg = true;
                } else
                {
                    // 一つのデータの印刷が終了した

                    // 後ほかのデータがない場合
                    if (mIndex >= tJ - 1)
                        if (mPrintSettings.Footer != "") PrintFooter(e);

                    // The item finished, so move to the next one and leave SectionMargin of space
                    // before it.
                    mIndex++;

                    // マージンの分だけY座標をずらす
                    mPosY += mPrintSettings.SectionMargin;
                }
            }
        }

        /// <summary>Printメソッドが呼び出された時に発生する
        /// </summary>
        /// <param name="e"><see cref="System.Drawing.Printing.PrintEventArgs"/>オブジェクト</param>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // BeginPrint comes before the first page of each Print or preview run, so every job
            // starts at item 0 with the page count at 0.
            mHeaderFlg = true;
            mIndex = 0;
            mPageCount = 0;
        }

        /// <summary>最大ページ数を求める
        /// </summary>
        private void LoadMaxPageCount(PrintPageEventArgs e)
        {
            // Must be cleared before recursing, otherwise the nested OnPrintPage would start
            // another counting pass and never end.
            mGetMaxPageMode = false;
            mDrawFlg = false;

            // Example: three items where the third overflows once gives one call that ends with
            // HasMorePages true and a second that ends false, leaving mPageCount at 2.
            do
            {
               OnPrintPage(e);
            } while (e.HasMorePages);

            // 最大ページ数を保存する
            mMaxPageCount = mPageCount;
            // Drawing is switched back on before the caller rewinds and prints page 1.
            mDrawFlg = true;
        }
        
        /// <summary>ページの設定情報を取得する前に発生する
        /// </summary>
        /// <param name="e"><see cref="System.Drawing.Printing.QueryPageSettingsEventArgs"/>オブジェクト</param>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            
            // The wait below runs once per job; OnEndPrint and the PrintPreviewDialog setter
            // re-arm it.
            if (!mFirstFlag) return;
            mFirstFlag = false;

            // DateTime ticks are 100 ns, so the additions below are deadlines in ticks.
            long tTimer = DateTime.Now.Ticks;

            // プレビューダイアログが指定されている場合
            if (mPrintPreviewDialog != null)
            {
                // 30,000,000 ticks gives a wait of up to 3 seconds.
                tTimer += 30000000L;
                //PrintDocumentのPrintControllerをPrintControllerWithStatusDialogからStandardPrintControllerに変更すれば
                //プレビュー時にダイアログでキャンセルされたことを確認することなく、
                //正常に印刷が開始される。(遅くなるが)
                //初回のみを対象としていることに注意してください。
                while (tTimer >= DateTime.Now.Ticks)
                {
                    Form tForm = Form.ActiveForm;
                    // The wait ends early as soon as the preview dialog is no longer the active
                    // form; checks repeat every 100 ms.
                    if (tForm != mPrintPreviewDialog) break;

                    System.Threading.Thread.Sleep(100);
                }
                //Cancelを押したことを検知できているようなので印刷が開始される。
                //印刷を中止するには印刷が開始された処理から復帰しないといけない。
                Application.DoEvents();
            }
            else
            {
                // 15,000,000 ticks gives a fixed 1.5-second wait with no early exit.
                tTimer += 15000000L;
                while (tTimer >= DateTime.Now.Ticks)
                {
                    Thread.Sleep(100);
                }
                //Cancelを押したことを検知できているようなので印刷が開始される。
                //印刷を中止するには印刷が開始された処理から復帰しないといけない。
                Application.DoEvents();
            }

        }

        /// <summary>印刷が終了した時に発生する
        /// </summary>
        /// <param name="e"><see cref="System.Drawing.Printing.PrintEventArgs"/>オブジェクト</param>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);

            // Re-arms the one-time wait in OnQueryPageSettings for the next job.
            mFirstFlag = true;
        }

    }
}
