/*
 * Decides whether to start the main program or bring it forward, by testing a named mutex without
 * waiting. If that mutex can be taken, nothing else holds it, so the product's main executable is
 * launched from the startup folder with "-Ticker". Otherwise the running main process is found by
 * name, its window is brought forward, and a second named mutex is briefly held if it is free.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;


public class GxTicker
{
  [DllImport("user32.dll", EntryPoint = "FindWindowA")]
  public static extern int FindWindow(string app, string title);
  [DllImport("user32.dll")]
  public static extern int SetForegroundWindow(uint hwnd);
  [DllImport("user32.dll")]
  public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
  [DllImport("kernel32.dll")]
  private static extern IntPtr CreateEvent(
    IntPtr eventAttributes,
    bool manualReset,
    bool initialState,
    string name
    );
  [DllImport("kernel32.dll")]
  private static extern void SetEvent(IntPtr eve);

  private const string MUTEX_NAME_MAIN_BODY = 
    "Started_Profit_Application_2002_06_06_10_38";
  private const string MAIN_START_EVENT =
    "Profit_Main_Start_Event";
  private const string TICKER_START_EVENT =
    "Profit_Ticker_Start_Event";
  private const string MUTEX_NAME_TICKER =
    "Ticker_Profit_Application_2002_07_22_18_20";

  public GxTicker()
  {
  }
  static void workThread()
  {
  }

  [STAThread]
  public static void Main(string[] args)
  {
    Cursor.Current = Cursors.WaitCursor;
    // Not owning the mutex at creation and then waiting zero milliseconds only tests it: true
    // means no other process holds it.
    Mutex m = new Mutex(false,MUTEX_NAME_MAIN_BODY);
    if(m.WaitOne(0,false))
    {
      //メインプロセスは起動していない
      //ただちに起動する
      m.Close();
      string strMainName;
      // Unknown product names fall back to eprofit.exe.
      switch(Application.ProductName)
      {
        case "e-profit":
        {
          strMainName = "eprofit.exe";
          break;
        }
        case "e-profit FX":
        {
          strMainName = "eprofit_fx.exe";
          break;
        }
        case "e-profit Personal":
        {
          strMainName = "eprofit_ps.exe";
          break;
        }
        default:
        {
          strMainName = "eprofit.exe";
          break;
        }
      }
      try
      {
        // For "e-profit FX" this starts StartupPath + separator + "eprofit_fx.exe" with argument
        // "-Ticker"; any start failure is ignored.
        Process.Start((Application.StartupPath + 
          System.IO.Path.DirectorySeparatorChar + strMainName),"-Ticker");
      }
      catch (Exception e1)
      {
      }
      return;
    }
    //メインプロセスが起動している
    //メインプロセスを前面に出す
    m.Close();
    string ProductName;
    // These names carry no ".exe" because GetProcessesByName matches process names without the
    // extension.
    switch(Application.ProductName)
    {
      case "e-profit":
      {
        ProductName = "eprofit";
        break;
      }
      case "e-profit FX":
      {
        ProductName = "eprofit_fx";
        break;
      }
      case "e-profit Personal":
      {
        ProductName = "eprofit_ps";
        break;
      }
      default:
      {
        ProductName = "eprofit";
        break;
      }
    }
    Process[] p = Process.GetProcessesByName(ProductName);
    if(p.Length > 0)
    {
      if(Environment.OSVersion.Platform == PlatformID.Win32NT)
        SetForegroundWindow( (uint) ((int) p[0].MainWindowHandle));
      Mutex wait_ticker = new Mutex(false,MUTEX_NAME_TICKER);
      // The mutex is held for 500 ms only when it is free; if another process owns it, nothing
      // waits.
      if(wait_ticker.WaitOne(0,false))
      {
        Thread.Sleep(500);
        wait_ticker.ReleaseMutex();
      }
      wait_ticker.Close();
    }
    else
    {
      //何もしない
      return;
    }
  }
}
