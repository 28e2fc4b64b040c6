/*
 * Handles server signals and main-menu commands for the main MDI window. Server events (master
 * updates, duplicate login, failed certification, socket reconnection, news) either start a hidden
 * login view, restart requests, or show a message and end the process. Menu handlers build the
 * layout and MyChart submenus from saved entries, apply a chosen layout's toolbar, font and
 * arrangement settings, launch helper executables, switch toolbar and font modes, and open modal
 * settings dialogs. The auto-arrange and docking checks, mToolbarStatus and FontMode are shared
 * state that several handlers read and rewrite, and WindowArrange tiles the MDI children into
 * columns.
 */
namespace Dorriren.Profit
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Collections;
  using System.Diagnostics;
  using Dorriren.Core;
  
  /// <summary>
  /// DPfMainView の概要の説明です。
  /// </summary>
  ///
  /// 
  public partial class DPfMainView : DSubMenuView{

    private void MasterSignal( object sender, DMasterSignalEventArgs e )
    {
      // A contract-month signal is handled without bothering the user; every other master signal
      // type falls through to the restart message below.
      if ( e.SignalType == DMasterSignalEventArgs.SIGNAL_TYPE.CONTRACT_MONTH )
      {
        // The form status asks for an MDI view of hidden type, so the login view does its request
        // work without appearing on screen.
        DPfMCLoginAFFormStatus    f = 
          new DPfMCLoginAFFormStatus( DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.HIDE );
        // CreateView can return null, so RequestStart runs only when a view was actually made.
        DPfMCLoginAFView	 view = (DPfMCLoginAFView)f.CreateView( null );
        if ( view != null ){
          view.RequestStart();
        }
      }
      else{
        // Only informs the user; nothing here reloads the master data or restarts the program.
        DSystemStatus.Instance.ShowMessage( this, "マスタ更新情報:\n" +
                                               "マスタが更新されています、" + Application.ProductName + "を再起動してください。",
          		                            	Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information );
      }
    }

    /// <summary>
    /// 二重ログイン制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void UserSignal( object sender, DUserSignalEventArgs e ){
        // Every switch form is disconnected before the message is shown, so the server link is
        // already cut while the user reads it.
        ArrayList    formArray = DSwitchFormArray.Instance.SwitchFormArray;
        foreach( DSwitchForm form in formArray ){
          form.Disconnect();
        }
        DSystemStatus.Instance.ShowMessage( this, "同一ユーザーIDでのLoginが確認されましたので、\n" +
                                                  "サーバーとの接続を切断しました。\n" +
                                                  Application.ProductName + "を終了します。",
          Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        // The process ends here: the signal can come while a dialog's message loop runs, and
        // that loop would not end once ExitSystem has disposed its form.
        ExitSystem();
        Environment.Exit(0);
    }

    /// <summary>
    /// ユーザー認証制御
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void DGCertification( object sender, DDGCertificationEventArgs e ){
      // A true certification flag does nothing; only a failed check shows the warning and ends the
      // process.
      if( !e.CertificationFlag ){
        DSystemStatus.Instance.ShowMessage( this, "ユーザー認証エラー。\n" +
                                                  "サーバーとの接続を切断しました。\n" +
                                                  Application.ProductName + "を終了します。",
          Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        ExitSystem();
        Environment.Exit(0);
      }
    }

    private void SocketReconnected( object sender, EventArgs e ){
     // The flag is set before any request is restarted.
     mReconnectedFlag = true;
     // Uses the same hidden login-view request as the contract-month signal in MasterSignal.
     DPfMCLoginAFFormStatus  f = 
        new DPfMCLoginAFFormStatus( DConstFormStatus.DI_TYPE.MDI, DConstFormStatus.VIEW_TYPE.HIDE );
     DPfMCLoginAFView	view = (DPfMCLoginAFView)f.CreateView( null );
     if ( view != null ){
       view.RequestStart();
     }
      // After the hidden view is started, this window also restarts its own request.
      this.RequestStart();
    }

    /// <summary>
    /// Records the latest headline's time and code, marks that a body is wanted and counts the
    /// headline; RequestStart then runs with these fields already set.
    /// </summary>
    public void HeadLine( DNewsModel.DNewsDetail detail ){
      mNewsDate = detail.NewsTime;
      mNewsCode = detail.NewsCode;
      mFlagBody = true;
      mNewsCount++;
      this.RequestStart();
    }
    public void UrgentBody( DNewsBodyModel.DNewsBodyDetail bodydetail ){
      // The message appears only when the body carries a positive NewsCount and
      // CBStatus.ChkInvalid accepts its news code; otherwise the body is silently dropped.
      if ( (bodydetail.NewsCount > 0) && (((DPfSystemStatus)DSystemStatus.Instance).CBStatus.ChkInvalid( bodydetail.NewsCode ))){
        // No owner window is passed here, unlike the other ShowMessage calls in this file; the
        // date shows in yyyy/MM/dd form, e.g. 2020/04/01.
        DSystemStatus.Instance.ShowMessage( "緊急のお知らせ:\n" +
          bodydetail.ReceiveTime.ToString( "yyyy/MM/dd" ) + "\r\n" +
          bodydetail.NewsHead + "\r\n" +
          bodydetail.NewsBody,
	          Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning );
      }
    }

    private void CreateMainMenu(){
      // The forex service type gets its own menu; every other service type gets the default one.
      if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX)
        this.CreateMainMenuFx();
      else
        this.CreateMainMenuDef();
    }
    //==============================================
    // LayOut設定メニュー作成
    //==============================================*/
    private void CreateLayoutMenu(){
      // Old items are cleared first so repeated calls, such as after the layout dialog saves, do
      // not duplicate entries.
      mMenuLayoutCall.MenuItems.Clear();
      int inum = 0;
      ArrayList layoutEntry = DPfLayoutMakerNormal.GetLayoutEntry ();
      // LayoutData is replaced with a new array sized to the entry count, so its slots line up
      // with the menu items by index; inum is that shared index.
      LayoutData = new LayoutDataBuf[layoutEntry.Count];
      foreach( DPfLayoutMaker.LayoutEntry entry in layoutEntry ){
        // Each item carries its entry's layout number, which LayoutCall_Click reads back to know
        // which layout to load.
        DMenuItemExLayout mi = new DMenuItemExLayout( DPfLayoutMakerNormal.LayoutNameEdit( entry ),
          new System.EventHandler (this.LayoutCall_Click), entry.LayoutNum );
        mMenuLayoutCall.MenuItems.Add (mi);
        LayoutData[inum].LayoutName = DPfLayoutMakerNormal.LayoutNameEdit( entry );
        LayoutData[inum].layoutNum = entry.LayoutNum;

        inum ++;
      }
    }

    protected void LayoutCall_Click( object sender, System.EventArgs e ){
      // Clicks from anything other than a layout menu item are ignored.
      if( sender is DMenuItemExLayout ){
        // The wait cursor set here is reset to Default at the end of LayoutMake.
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        
        DMenuItemExLayout menu = (DMenuItemExLayout)sender;
        LayoutCall_Click2( menu.LayoutNum );
      }
    }
    private void LayoutCall_Click2( int para ){
      DPfLayoutMakerNormal	layoutmaker = new DPfLayoutMakerNormal( para );
      LayoutMake( layoutmaker );
    }
    private void LayoutMake( DPfLayoutMakerNormal lm ){
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;	
      // Both arrangement checks are cleared before the layout loads and are set again from the
      // layout's AutoOrderly value at the end.
      mMenuWindowAutoOrderly.Checked = false;
      mMenuWindowDocking.Checked = false;
      // When the ticker flag is 1 and this window is hidden, the flag is reset and mMainView is
      // made visible before the layout is applied.
      if ( mTickerFlag == 1 && !this.Visible ){
        mTickerFlag = 0;
        mMainView.Visible = true;
      }
      // The toolbar flag is turned into a string code: "0" hides the toolbar, "1" uses large
      // icons, "2" uses small icons; any other code leaves the toolbar as it was.
      mToolbarStatus = lm.ToolbarFlag.ToString();
      switch ( mToolbarStatus ){
      case "0":
        tlBarMain.Visible = false;
        mMenuToolbar_big.Checked = false;
        mMenuToolbar_small.Checked = false;
        break;
      case "1":
        // Large icons use the forex image list under the forex service and the normal large list
        // otherwise.
        if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) {
          this.tlBarMain.ImageList = this.imgLstMain_L_Fx;
        }
        else{
          this.tlBarMain.ImageList = this.imgLstMain_L;
        }
        tlBarMain.Visible = true;
        mMenuToolbar_big.Checked = true;
        mMenuToolbar_small.Checked = false;
        break;
      case "2":
        this.tlBarMain.ImageList = this.imgLstMain_S;
        mMenuToolbar_big.Checked = false;
        mMenuToolbar_small.Checked = true;
        tlBarMain.Visible = true;
        break;
      }
      //フォント
      FontMode = !lm.AutoFontFlag;
      mMenuView_AutoFont.Checked = lm.AutoFontFlag;
      lm.LayoutCall (this);
      //自動整列
      if( lm.AutoOrderly == 1 ){
        mMenuWindowAutoOrderly.Checked = true;
        mMenuWindowDocking.Checked = false;
        AutoOrderlyExec();
      }
      else if( lm.AutoOrderly == 2 ){
        mMenuWindowAutoOrderly.Checked = false;
        mMenuWindowDocking.Checked = true;
      }
      else{
        mMenuWindowAutoOrderly.Checked = false;
        mMenuWindowDocking.Checked = false;
      }
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;	
    }

    /*================================================
     MyChart設定メニュー作成
     =================================================*/
    private void CreateMyChartMenu(){
      // Same rebuild pattern as CreateLayoutMenu: clear the submenu, then make one item and one
      // ChartData slot per MyChart entry, matched by index.
      mMenuChartItemMyChartCall.MenuItems.Clear();
      int inum = 0;

      ArrayList entries = DPfMyChartMaker.GetMyChartEntry();
      ChartData = new ChartDataBuf[entries.Count];
      foreach( DPfLayoutMaker.LayoutEntry entry in entries ){
        // MyChart entries use the same LayoutEntry and DMenuItemExLayout types as layouts, with
        // the click routed to MenuChartItemMyChartCall_Click.
        DMenuItemExLayout mi = new DMenuItemExLayout( DPfMyChartMaker.MyChartNameEdit(entry),
          new System.EventHandler( this.MenuChartItemMyChartCall_Click ), entry.LayoutNum );
        mMenuChartItemMyChartCall.MenuItems.Add( mi );
        ChartData[inum].LayoutName = DPfMyChartMaker.MyChartNameEdit(entry);
        ChartData[inum].layoutNum = entry.LayoutNum;
        inum ++;
      }
    }

    protected void MenuChartItemMyChartAdd_Click(object sender, System.EventArgs e) {
      this.Add_Click();
    }
    protected void Add_Click() {
      DPfMyChartEntryView view = new DPfMyChartEntryView();
      view.ShowDialog();
      // The MyChart submenu is rebuilt only when the modal entry dialog reports a change.
      if( view.UpdateFlg) this.CreateMyChartMenu();
    }

    protected void MenuChartItemMyChartCall_Click( object sender, System.EventArgs e ){
      if( sender is DMenuItemExLayout ){
        // The current AutoOrderly value is captured before the chart layout runs and is applied
        // again afterwards, so loading a chart keeps the window arrangement mode the user had.
        int	m_AutoOrderly = AutoOrderly;
        // Checks are cleared while the chart is loaded, then set from the saved value using the
        // same 1, 2 or other rule as LayoutMake.
        mMenuWindowAutoOrderly.Checked = false;
        mMenuWindowDocking.Checked = false;
        DMenuItemExLayout menu = (DMenuItemExLayout)sender;
        ChartCall_Click( menu.LayoutNum );
        if( m_AutoOrderly == 1 ){
          mMenuWindowAutoOrderly.Checked = true;
          mMenuWindowDocking.Checked = false;
          AutoOrderlyExec();
        }
        else if( m_AutoOrderly == 2 ){
          mMenuWindowAutoOrderly.Checked = false;
          mMenuWindowDocking.Checked = true;
        }
        else{
          mMenuWindowAutoOrderly.Checked = false;
          mMenuWindowDocking.Checked = false;
        }
      } 
    }
    private void ChartCall_Click( int para ){
      DPfMyChartMaker	chart = new DPfMyChartMaker( para );
      chart.LayoutCall( this );
    }
    /*================================================
     End MyChart設定メニュー作成
     =================================================*/
    //================================================
    protected void Exe_Click( string name ){
      try{
        // The last four characters of name are dropped to compare with ProcessName, e.g.
        // "Tool.exe" becomes "Tool"; if such a process already runs, nothing new is started.
        Process[] ps = Process.GetProcesses();
        foreach (Process p1 in ps){
          if (p1.ProcessName == name.Substring(0, name.Length - 4)){
            return;
          }
        }

        // The program is started from the application's startup folder with the argument string
        // from Recombination, and its stripped name is added to mExeNameList only after
        // Process.Start returns.
        String str = Recombination();
        System.Diagnostics.Process p = System.Diagnostics.Process.Start (Application.StartupPath + "\\" + name, str);
        mExeNameList.Add(name.Substring(0, name.Length - 4));
      }
      catch{}
    }

    protected void MenuFile_Exit_Click( object sender, System.EventArgs e ){
      this.Exit_Click( true );
    }
    protected void Exit_Click( bool msg ){
      // With msg true the user must confirm; Cancel returns before anything is shut down, while OK
      // carries on to Exit_Click().
      if( msg ){
        DialogResult result = DSystemStatus.Instance.ShowMessage( this, "終了してよろしいですか？",
          Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information );
        if( result == DialogResult.Cancel ) return;
      }
      this.Exit_Click();
    }
    protected void Exit_Click(){
      // ExitSystem runs before Application.Exit stops the message loops.
      ExitSystem();
      Application.Exit();
    }

    protected void MenuFile_SetColor_Click( object sender, System.EventArgs e ){
      this.SetColor_Click();
    }
    private void SetColor_Click(){
      PfSetColorView view = new PfSetColorView();
      view.ShowDialog();
    }

    protected void MenuFile_SetPrintHF_Click( object sender, System.EventArgs e ){
      this.SetPrintHF_Click();
    }
    protected void SetPrintHF_Click(){
      DPfPrintSetHF view = new DPfPrintSetHF();
      view.ShowDialog();
    }

    protected void MenuFile_ReConnect_Click( object sender, System.EventArgs e ){
      this.ReConnect_Click();
    }
    protected void ReConnect_Click(){
      ArrayList    formArray = DSwitchFormArray.Instance.SwitchFormArray;
      foreach( DSwitchForm form in formArray ){
        // Only forms that report themselves disconnected are reconnected; connected ones are left
        // alone.
        if( !form.Connected ){
          form.Connect();
        }
      }
    }

    private void MenuPrintSet_Click( object sender, System.EventArgs e ){
      this.PrintSet_Click();
    }
    private void PrintSet_Click(){
      DPfPrintManager manager = DPfPrintManager.Instance;
      manager.ShowPrintSetView();
    }

    private void WindowAutoOrderly_Click( object sender, System.EventArgs e ){
      this.AutoOrderly_Click();
    }
    private void AutoOrderly_Click(){
      // Toggles auto arrange; turning it on also clears docking and arranges the windows at once,
      // turning it off leaves the windows where they are.
      if( !mMenuWindowAutoOrderly.Checked ){
        mMenuWindowAutoOrderly.Checked = true;
        mMenuWindowDocking.Checked = false;
        AutoOrderlyExec();
      }
      else{
        mMenuWindowAutoOrderly.Checked = false;
      }
    }
    private void WindowDocking_Click( object sender, System.EventArgs e ){
      // Toggles docking; turning it on clears auto arrange so only one mode is checked.
      if( !mMenuWindowDocking.Checked ){
        mMenuWindowDocking.Checked = true;
        mMenuWindowAutoOrderly.Checked = false;
      }
      else{
        mMenuWindowDocking.Checked = false;
      }
    }

    protected void LayoutReg_Click( object sender, System.EventArgs e ){
      this.Reg_Click();
    }
    protected void Reg_Click(){
      DPfLayoutEntryView view = new DPfLayoutEntryView();
      // The layout entry dialog is modal; Refresh repaints this window after it closes and before
      // any layout work starts.
      view.ShowDialog();
      this.Refresh();
      // A positive LayoutNum means the dialog chose a layout to load; 0 or less skips straight to
      // the menu rebuild check.
      if( view.LayoutNum > 0 ){
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        mMenuWindowAutoOrderly.Checked = false;
        mMenuWindowDocking.Checked = false;
        DPfLayoutMakerNormal layoutmaker = new DPfLayoutMakerNormal( view.LayoutNum );
        // Applies the same toolbar codes, font mode and arrangement rules as LayoutMake, but for
        // the layout picked in the dialog.
        mToolbarStatus = layoutmaker.ToolbarFlag.ToString();
        switch ( mToolbarStatus ){
        case "0":
          tlBarMain.Visible = false;
          mMenuToolbar_big.Checked = false;
          mMenuToolbar_small.Checked = false;
          break;
        case "1":
          if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX) {
            this.tlBarMain.ImageList = this.imgLstMain_L_Fx;
          }
          else{
            this.tlBarMain.ImageList = this.imgLstMain_L;
          }
          tlBarMain.Visible = true;
          mMenuToolbar_big.Checked = true;
          mMenuToolbar_small.Checked = false;
          break;
        case "2":
          this.tlBarMain.ImageList = this.imgLstMain_S;
          tlBarMain.Visible = true;
          mMenuToolbar_big.Checked = false;
          mMenuToolbar_small.Checked = true;
          break;
        }
        //フォント
        FontMode = !layoutmaker.AutoFontFlag;
        mMenuView_AutoFont.Checked = layoutmaker.AutoFontFlag;
        layoutmaker.LayoutCall( this );
        //自動整列
        if( layoutmaker.AutoOrderly == 1 ){
          mMenuWindowAutoOrderly.Checked = true;
          mMenuWindowDocking.Checked = false;
          AutoOrderlyExec();
        }
        else if( layoutmaker.AutoOrderly == 2 ){
          mMenuWindowAutoOrderly.Checked = false;
          mMenuWindowDocking.Checked = true;
        }
        else{
          mMenuWindowAutoOrderly.Checked = false;
          mMenuWindowDocking.Checked = false;
        }
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
      // The layout submenu is rebuilt whenever the dialog reports a change, whether or not a
      // layout was loaded.
      if( view.UpdateFlg ) this.CreateLayoutMenu();
    }

    private void MenuEdit_Popup( object sender, System.EventArgs e ){
      // Copy is enabled or disabled each time the Edit menu opens, so it follows the current
      // active child.
      this.mMenuEdit_Copy.Enabled = this.getMenuEditstatus();
    }
    private bool getMenuEditstatus(){
      // No active child or one that is not ICopyable gives false; other ICopyable children give
      // true, except the news and market list views checked below.
      if( ActiveMdiChild is ICopyable ){
        // The news list view allows copy only if some news body view in the container is not of
        // hidden type.
        if( ActiveMdiChild is DPfNNewsView){
          DViewContainer container = DViewContainer.Instance;
          foreach( DView view in container ){
            if( view.FormStatus.Category == DConstFormStatus.CATEGORY.NEWS_BODY &&
              view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE ){
              return true;
            }
          }
          return false;
        }
        else if( ActiveMdiChild is DPfNSikyoView){
          DViewContainer container = DViewContainer.Instance;
          foreach( DView view in container ){
            if( view.FormStatus.Category == DConstFormStatus.CATEGORY.MARKET_BODY &&
              view.FormStatus.ViewType != DConstFormStatus.VIEW_TYPE.HIDE ){
              return true;
            }
          }
          return false;
        }
        else
          return true;
      }
      return false;
    }
    private void MenuEdit_Copy_Click( object sender, System.EventArgs e ) {
      this.Copy();
    }
    private void Copy() {
      // Copies only from an ICopyable active child; otherwise the command does nothing.
      if( ActiveMdiChild is ICopyable ){
        ((ICopyable)ActiveMdiChild).ClipboardCopy();
      }
    }
    private void MenuView_Popup( object sender, System.EventArgs e ) {
      // The Auto Font check is shown as the inverse of FontMode, and the font dialog item needs an
      // IFontable_v active child.
      this.mMenuView_AutoFont.Checked = !FontMode;
      this.mMenuView_FontDlg.Enabled =  ActiveMdiChild is IFontable_v;
    }
    private void MenuView_Tlbar( object sender, System.EventArgs e ) {
      // The sender is compared by reference with the three toolbar items, so the same handler
      // serves all of them.
      if( sender == mMenuToolbar_big ){
        mMenuToolbar_big.Checked = true;
        mMenuToolbar_small.Checked = false;
        if (((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX){
          this.tlBarMain.ImageList = this.imgLstMain_L_Fx;
        }
        else{
          this.tlBarMain.ImageList = this.imgLstMain_L;
        }
        tlBarMain.Visible = true;
        mToolbarStatus = "1";
        // After a large or small toolbar is chosen, ActivateChildChk is called with the active
        // child as a DView.
        ActivateChildChk ((DView)this.ActiveMdiChild);
      }
      else if( sender == mMenuToolbar_small ){
        mMenuToolbar_small.Checked = true;
        mMenuToolbar_big.Checked = false;
        this.tlBarMain.ImageList = this.imgLstMain_S;
        tlBarMain.Visible = true;
        mToolbarStatus = "2";
        ActivateChildChk ((DView)this.ActiveMdiChild);
      }
      else if( sender == mMenuToolbar_invisible ){
        mMenuToolbar_big.Checked = false;
        mMenuToolbar_small.Checked = false;
        mToolbarStatus = "0";
        tlBarMain.Visible = false;
      }
      else{
        // An unknown sender returns before the re-arrange step below.
        return;
      }
      
      // Auto arrange is run again because toolbar visibility and height change the height
      // WindowArrange has to work with.
      if( mMenuWindowAutoOrderly.Checked){
        AutoOrderlyExec();
      }
    }
    private void MenuView_AutoFont( object sender, System.EventArgs e ) {
      // The check state is read before it is flipped: a checked item sets FontMode true and clears
      // the check, an unchecked one sets FontMode false and checks it.
      FontMode = this.mMenuView_AutoFont.Checked;
      this.mMenuView_AutoFont.Checked = !FontMode;
      DViewContainer container = DViewContainer.Instance;
      // Every fontable view in the container is told to change its font, not only the active one.
      foreach( DView view in container ){
        if( view is IFontable_v ){
          ((IFontable_v)view).FontChange();
        }
      }
      if( ActiveMdiChild is IFontable_v ){
        // The enabled state of the two font size buttons is recomputed by ChkFontLS from the
        // active view's user font.
        this.tlBtnFontL.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, true );
        this.tlBtnFontS.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, false );
      }
    }
    private void MenuView_FontDlg( object sender, System.EventArgs e ) {
      this.ShowFontDlg();
    }
    private void ShowFontDlg() {
      if( ActiveMdiChild is IFontable_v ){
        // The current font is saved so it can be restored if applying the new one throws.
        Font	 oldFont = ((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont;
        FontDialog	view = new FontDialog();
        view.FontMustExist = true;
        // The dialog limits sizes to 7 through 72 points and hides color, effects, apply and help.
        view.MinSize = 7;
        view.MaxSize = 72;
        view.AllowScriptChange = true;
        view.AllowSimulations = true;
        view.AllowVectorFonts = true;
        view.AllowVerticalFonts = false;
        view.FixedPitchOnly = false;
        view.ScriptsOnly = true;
        view.ShowApply = false;
        view.ShowColor = false;
        view.ShowEffects = false;
        view.ShowHelp = false;
        // The dialog opens on the active view's current font; after Cancel its Font still holds
        // this font, so the steps below reapply the same font.
        view.Font = ((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont;
        try{
          if ( DialogResult.OK == view.ShowDialog() ) {
            // Choosing a font turns FontMode on and stores the font in the shared field for the
            // view's category group; categories not listed keep no shared copy.
            FontMode = true;
            switch( ((DView)ActiveMdiChild).FormStatus.Category ){
            case DConstFormStatus.CATEGORY.PRICELIST:
            case DConstFormStatus.CATEGORY.PRICELIST_SAYABLOCK:
            case DConstFormStatus.CATEGORY.PRICELIST_FOURPRICE:
            case DConstFormStatus.CATEGORY.PRICELIST_CONTRACT:
            case DConstFormStatus.CATEGORY.VOLUME:
            case DConstFormStatus.CATEGORY.TORIKUMIDAKA:
              mFontPL = view.Font;
              break;

            case DConstFormStatus.CATEGORY.SNAPSHOT:
              mFontSnap = view.Font;
              break;
            case DConstFormStatus.CATEGORY.NEWS:
            case DConstFormStatus.CATEGORY.NEWS_BODY:
              mFontNews = view.Font;
              break;
            case DConstFormStatus.CATEGORY.MARKET:
            case DConstFormStatus.CATEGORY.MARKET_DETAILS:
            case DConstFormStatus.CATEGORY.MARKET_BODY:
              mFontMarket = view.Font;
              break;
            case DConstFormStatus.CATEGORY.KEHAI:
            case DConstFormStatus.CATEGORY.KEHAIF:
            case DConstFormStatus.CATEGORY.KEHAI_ALL:
            case DConstFormStatus.CATEGORY.KEHAI_SELECT:
            case DConstFormStatus.CATEGORY.KEHAIF_ALL:
            case DConstFormStatus.CATEGORY.KEHAIF_SELECT:
              mFontKehai = view.Font;
              break;
            }
          }
        }
        catch{
          // If the dialog throws, the user is told and the dialog is opened again.
          MessageBox.Show("このフォントはサポートされておりません。別のフォントに設定して下さい。", "フォントエラー");
          this.ShowFontDlg();
        }
        try{  
          ((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont = view.Font;
          this.tlBtnFontL.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, true );
          this.tlBtnFontS.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, false );
          ((IFontable_v)ActiveMdiChild).FontChange();
          view.Dispose();
        }
        catch{
          // If applying fails, the saved old font is put back, the buttons and view are refreshed,
          // and the dialog is offered again.
          MessageBox.Show("このフォントはサポートされておりません。別のフォントに設定して下さい。", "フォントエラー");
          ((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont = oldFont;
          this.tlBtnFontL.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, true );
          this.tlBtnFontS.Enabled = this.ChkFontLS((Font)((IFontable_fs)((DView)ActiveMdiChild).FormStatus).UserFont, false );
          ((IFontable_v)ActiveMdiChild).FontChange();
          this.ShowFontDlg();
        }
      }
    }
    private void MenuHelp_Virsion_Click( object sender, System.EventArgs e ) {
      this.Virsion_Click();
    }
    private void Virsion_Click() {
      VersionInfo	view = new VersionInfo();
      view.ShowDialog();
    }


    private void MenuHelp_UserInfo_Click( object sender, System.EventArgs e ) {
      // The wait cursor covers the time the user info dialog is being created.
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;	
      this.UserInfo_Click();
      System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;	
    }
    private void UserInfo_Click() {
      // Also sets this form's own Cursor to wait while the modal dialog is open, then back to
      // Default.
      this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
      DPfUserInfo	view = new DPfUserInfo();
      view.ShowDialog();
      this.Cursor = System.Windows.Forms.Cursors.Default;
    }
    private void Window_Popup( object sender, System.EventArgs e ) {
      DViewContainer container = DViewContainer.Instance;
      // The extra separator and the per-view menu items are updated only when some views of normal
      // type exist.
      if( container.GetCategoryCount( DConstFormStatus.VIEW_TYPE.NOMAL ) > 0 ){
        this.mMenuWindowLine3.Visible = true;
        foreach( System.Windows.Forms.MenuItem menu in this.mMenuWindow.MenuItems ){
          if( menu is DMenuItemExView ){
            // Only the item whose view is the container's last active view is checked, and each
            // item's text is renewed every time the menu opens.
            DView view = container.LastActiveView();
            DMenuItemExView mi = (DMenuItemExView)menu;
            if( view!=null && view == mi.View)
              mi.Checked = true;
            else
              mi.Checked = false;
            mi.RenewText();
          }
        }
      }
      else{
        this.mMenuWindowLine3.Visible = false;
      }
      // Auto arrange cannot be chosen while the active child is maximized.
      if( ActiveMdiChild!=null && ActiveMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized )
        this.mMenuWindowAutoOrderly.Enabled = false;
      else
        this.mMenuWindowAutoOrderly.Enabled = true;
      // Arrange, cascade, tile and close-all are enabled only when there is an MDI child and the
      // container holds more than one view.
      if( this.MdiChildren.Length>0 && container.Count>1 ){
        this.mMenuWindowArrange.Enabled = true;
        this.mMenuWindowCascade.Enabled = true;
        this.mMenuWindowTileHorizontal.Enabled = true;
        this.mMenuWindowTileVertical.Enabled = true;
        this.mMenuWindowAllClose.Enabled = true;
      }
      else{
        this.mMenuWindowArrange.Enabled = false;
        this.mMenuWindowCascade.Enabled = false;
        this.mMenuWindowTileHorizontal.Enabled = false;
        this.mMenuWindowTileVertical.Enabled = false;
        this.mMenuWindowAllClose.Enabled = false;
      }
    }
    private void WindowArrange_Click(object sender, System.EventArgs e) {
      this.Arrange_Click();
    }
    private void Arrange_Click() {
      // Manual arrangement turns off both auto arrange and docking first.
      if( this.mMenuWindowAutoOrderly.Checked )
        this.mMenuWindowAutoOrderly.Checked = false;
      if( this.mMenuWindowDocking.Checked )
        this.mMenuWindowDocking.Checked = false;
      // A maximized active child is restored to Normal so the positions and sizes set by
      // WindowArrange take effect.
      if( ActiveMdiChild!=null && ActiveMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized )
        ActiveMdiChild.WindowState = System.Windows.Forms.FormWindowState.Normal;
      this.WindowArrange();
    }
    /**
      //ウインドウ配置
    **/
    private void WindowArrange() {
      // mate counts columns, col is the size the current column may reach and icol counts views
      // placed in it.
      int		mate = 1;
      int		rows = 0;
      int		col = 3;
      int		icol = 0;
      ArrayList	aCA = GetMdiViewArray();
      ArrayList minimizedArray = this.GetMinimizedMdiViewArray();

      if( aCA.Count>0 ){
        int	h = this.GetMinimizedHeight( aCA, minimizedArray );	
        int	i;
        // Columns start with room for three views and each new column may hold one more, e.g. 1 to
        // 3 views give 1 column, 4 to 7 give 2, 8 to 12 give 3.
        for( i=0;i<aCA.Count;i++){
          if( icol == col ){
            icol = 0;
            col++;
            mate++;
          }
          icol++;
        }

        // Every column gets an equal share of the client width less 4 pixels.
        float	width = (float)( this.ClientSize.Width - 4 ) / mate;
        float	height = 0;
        int	sanko = 0;
        float	w = 0;
        float	t = 0;
        int	dy = 0;
        // The toolbar height only reduces the height shared out; the top positions still start at
        // zero.
        if( this.tlBarMain.Visible )
          dy += this.tlBarMain.Height;
        int	j;
        // When the view count divides evenly by the column count, each column gets the same number
        // of rows, filled top to bottom then left to right.
        if( aCA.Count % mate == 0 ){	// 少ないほうで割り切れる場合
          rows = aCA.Count / mate;
          if (minimizedArray.Count <= 0) {
            // Without minimized windows 4 pixels are kept at the bottom; with them, the height h
            // from GetMinimizedHeight is kept instead.
            height = (float)(this.ClientSize.Height - 4 - dy) / rows;
          }
          else {
            height = (float)(this.ClientSize.Height - h - dy) / rows;
          }
          for(j=0;j<mate;j++){
            int	k;
            t= 0;
            for(k=0;k<rows;k++){
              Form	view = (Form)aCA[sanko];
              view.Location = new Point( (int)w, (int)t );
              view.Size = new SizeF( width, height ).ToSize();
              t += height;
              sanko++;
            }
            w += width;
          }
        }
        else{	// 多いほうで割り切る	
          // Otherwise each full column gets rows = (count + count % mate) / mate views and the
          // last column takes the rest, e.g. 5 views and 2 columns give 3 rows in the first column
          // and 2 taller views in the second.
          rows = (aCA.Count + aCA.Count % mate) / mate;
          // dammy is how many views the full columns hold, e.g. 3 for 5 views in 2 columns.
          int	dammy = rows * ( mate - 1 );	//取りこぼれ
          if( minimizedArray.Count <= 0 ){
            height = (float)(this.ClientSize.Height - 4 - dy ) / rows;
          }
          else{
            height = (float)(this.ClientSize.Height - h - dy ) / rows;
          }
          while( sanko<dammy ){
            int	num = 0;
            t = 0;
            while( num<rows ){
              Form	view = (Form)aCA[sanko];
              view.Location = new Point( (int)w, (int)t );
              view.Size = new SizeF( width, height ).ToSize();
              t += height;
              num++;
              sanko++;
            }
            w += width;
          }
          t = 0;
          if( minimizedArray.Count <= 0 ){
            // The last column divides the height by its own view count, so its views are stretched
            // to fill it.
            height = (float)(this.ClientSize.Height - 4 - dy) / ( aCA.Count - sanko );
          }
          else{
            height = (float)(this.ClientSize.Height - h - dy) / ( aCA.Count - sanko );
          }
          while( sanko<aCA.Count ){
            Form	view = (Form)aCA[sanko];
            view.Location = new Point( (int)w, (int)t );
            view.Size = new SizeF( width, height ).ToSize();
            t += height;
            sanko++;
          }
        }
      }
      // Minimized windows are lined up as icons along the space kept for them at the bottom.
      if( minimizedArray.Count>0){
        this.LayoutMdi( System.Windows.Forms.MdiLayout.ArrangeIcons );
      }
    }
    /// <summary>
    /// Cascade_Click handles the cascade menu command, like the other menu handlers that forward to
    /// a private method.
    /// </summary>
    private void WindowCascade_Click(object sender, System.EventArgs e) {
      this.Cascade_Click();
    }
  }
}
