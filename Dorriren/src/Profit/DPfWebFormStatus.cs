/*
 * Base state for web-page windows. It keeps a parameter string next to the search code and saves
 * and restores size, position and window state through a layout. ReNavigate and ReNavigate2 reuse
 * an open DPfWebView of the requested category, but only when that category allows a single open
 * window; they reset it with the menu item and optional parameters, navigate and activate it.
 * SetFormSize chooses a default size from the search code prefix, lifting maximize while resizing
 * and restoring it afterwards.
 */
using System;
using Dorriren.Core;
using System.Windows.Forms;
using System.Drawing;

namespace Dorriren.Profit
{
    abstract public class DPfWebFormStatus : DFormStatus, ILayoutable
    {
        public override abstract DConstFormStatus.ID FormStatusID
        {
            get;
        }

        public string Params
        {
            get { return mPrms; }
        }
        /// <summary>
        /// Empty by default; set through ReSetSearchCode or by subclasses.
        /// </summary>
        protected string mPrms = "";

        public DPfWebFormStatus(string searchCode, string menuName, DConstFormStatus.DI_TYPE diType, DConstFormStatus.VIEW_TYPE viewType, DConstFormStatus.CATEGORY category)
            : base(searchCode, menuName, diType, viewType, category)
        {
            this.Size = new System.Drawing.Size(700, 500);
        }


        /// <summary>
        /// Search code prefixes, compared with the first three characters of the code in
        /// SetFormSize.
        /// </summary>
        const string SEARCH_CODE_ORDER = "uto";
        const string SEARCH_CODE_LIST = "utl";

        /// <summary>
        /// Writes seven keys; LayoutCall reads Width, Height, X, Y and WindowState back, so these
        /// key names must match.
        /// </summary>
        public bool LayoutEntry(DLayoutMaker.DLayout layout)
        {
            layout.Add("SearchCode", this.SearchCode);
            layout.Add("MenuName", this.MenuName);
            layout.Add("Width", this.Size.Width.ToString());
            layout.Add("Height", this.Size.Height.ToString());
            layout.Add("X", this.Location.X.ToString());
            layout.Add("Y", this.Location.Y.ToString());
            layout.Add("WindowState", ((int)this.WindowState).ToString());
            return true;
        }


        public bool LayoutCall(DLayoutMaker.DLayout layout)
        {
            this.StartPosition = FormStartPosition.Manual;
            try
            {
                this.Size = new System.Drawing.Size(Convert.ToInt32(layout.Item("Width")), Convert.ToInt32(layout.Item("Height")));
                this.Location = new Point(Convert.ToInt32(layout.Item("X")), Convert.ToInt32(layout.Item("Y")));
                // The stored integer is cast straight back to FormWindowState, matching the int
                // conversion in LayoutEntry.
                this.WindowState = (FormWindowState)Convert.ToInt32(layout.Item("WindowState"));
            }
            catch (FormatException e)
            {
                // A non-numeric value ends the application through ErrorExitSystem; other
                // exception types are not caught here.
                DSystemStatus.Instance.ErrorExitSystem(e);
                return false;
            }
            return true;
        }

        public static bool ReNavigate(DMenuItemEx menuEx, string prms, Dorriren.Core.DConstFormStatus.CATEGORY category)
        {
            DViewContainer viewGroup = DViewContainer.Instance;

            foreach (DView view in viewGroup)
            {
                // The max-open check does not depend on the view, so when the category allows more
                // than one window, no view is reused and false is returned.
                if (view.FormStatus.Category == category && view is DPfWebView
                    && DSystemStatus.Instance.GetMaxOpenCount(category) == 1)
                {
                    DPfWebView viewWeb = (DPfWebView)view;
                    // An empty prms uses the Reset overload that takes only the menu item.
                    if (prms == "")
                        viewWeb.Reset(menuEx);
                    else
                        viewWeb.Reset(menuEx, prms);
                    viewWeb.Navigate();
                    viewWeb.Activate();
                    return true;
                }
            }

            return false;
        }

        public static DView ReNavigate2(DMenuItemEx menuEx, string prms, Dorriren.Core.DConstFormStatus.CATEGORY category)
        {
            DViewContainer viewGroup = DViewContainer.Instance;

            foreach (DView view in viewGroup)
            {
                if (view.FormStatus.Category == category && view is DPfWebView &&
                    DSystemStatus.Instance.GetMaxOpenCount(category) == 1)
                {
                    // 一つでも同じViewが出たら
                    // エスケープで落ちた画面ならzOrderしていない為描画順位が不定になっている
                    // その場合には開く前に順位変更する
                    if (view.FormBorderStyle == FormBorderStyle.None)
                        // コンテキストメニューから呼ばれた場合にもこの処理が必要で、新規開のみでは足りない
                        view.ReNumber_zOrder();

                    //ビューのボーダーを表示する(変えていなければ非表示画面もある為
                    view.FormBorderStyle = FormBorderStyle.Sizable;

                    // Minimized views keep their size; otherwise SetFormSize runs with "0", which
                    // resizes only a 0 by 0 view.
                    if (view.WindowState != FormWindowState.Minimized)
                    {
                        string resizeFlg = "0";  // 0なら変えないか始めだけ、1ならオープン時に変える
                        SetFormSize(menuEx.SearchCode, view, resizeFlg);  // 別プログラム化
                    }

                    DPfWebView viewWeb = (DPfWebView)view;
                    if (prms == "")
                        viewWeb.Reset(menuEx);
                    else
                        viewWeb.Reset(menuEx, prms);
                    viewWeb.Navigate();
                    viewWeb.Activate();
                    return viewWeb;
                }
            }
            return null;  // ここまできて始めて、再描画できなかったと判断する
        }

        /// <summary>
        /// 注文・一覧は500*700かサイズなしの初期値にもどす
        /// 他はwindowサイズ指定なし＝表示中はそのまま　がのぞましい
        /// </summary>
        /// <param name="searchCode"></param>
        /// <param name="view"></param>
        /// <param name="resizeFlg"></param>
        public static void SetFormSize(string searchCode, DView view, string resizeFlg)
        {
            // いくつかの設定により
            // 1) 最大化のばあいで、ビューが最大化前の状態で表示されている場合で
            // 2-1) 一度最小化している 基本変わらないが、prmsが変わるExcelの時などリセット時
            // 2-2) 一度最小化されていない 基本変わらない場合
            // で　おかしな画面の表示になる
            // 対策として　最大の場合は一度外してから設定しなおして、再度最大化する

            bool maxFlg = false;    // 最大化状態だった場合これ以上の不具合の可能性があるため
            // Remembers a maximized state before forcing Normal, so the size is applied to the
            // normal window and the view is maximized again at the end.
            if (view.WindowState == FormWindowState.Maximized)  // 最大化
                maxFlg = true;
            if (view.WindowState != FormWindowState.Normal)   //  2-1 のおかしな表示の場合の対策
                view.WindowState = FormWindowState.Normal;

            // searchCode needs at least three characters here, or Substring throws. For example, a
            // code starting "utl" gives 1000 by 450, and any unlisted prefix gives 700 by 500.
            if ((view.Size.Height == 0 && view.Size.Width == 0) || resizeFlg == "1")
            {
                switch (searchCode.Substring(0, 3))
                {
                    case SEARCH_CODE_ORDER:
                        view.Size = new System.Drawing.Size(500, 450);
                        break;
                    case SEARCH_CODE_LIST:
                        view.Size = new System.Drawing.Size(1000, 450);
                        break;
                    default:
                        view.Size = new System.Drawing.Size(700, 500);
                        break;
                }
                view.Location = new System.Drawing.Point(1, 1);  // 座標は基本的に一番左上に戻す(上と左には隠している値があるので見えるのはその座標通り
            }
            /* 2-2　のおかしな画面の場合の対策 最大化の場合のみ一度戻してサイズなおして再度最大化するに治す
                * スクロールバーがとんだり、サイズがちゃんと戻らなくなったり 幅がうまく戻らなくなる
                * なんて現象に悩まされていたのは 最初の外しのところが原因だったらしい
                * 最大化状態にもとから最大化して描かれていた表を、もとに戻してサイズ調整いして再度最大化なんてことをしたからだ
                * 最大化しているのでサイズ調整されない
                * 再度リサイズ描画するのに追加情報が必要だから、描画される順番が｢描画サイズｾｯﾄ」「デーﾀｵﾌｾｯﾄ」だから「描画」　でめんどくさいことになっていた
                * この場合はNormalサイズのサイズで初期化して、最大化するだけでOKだった
                * */
            if (maxFlg)  // 最大化状態だった場合
                view.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// パラメータ付きの検索コードリセット
        /// </summary>
        /// <param name="searchCode"></param>
        /// <param name="prms"></param>
        public void ReSetSearchCode(string searchCode, string prms)
        {
            // Params is updated before the base class resets the search code.
            mPrms = prms;
            base.ReSetSearchCode(searchCode);
        }
    }
}
