using System.Runtime.InteropServices;

namespace GXDLLib
{
    // The downloader control's interface, as AxCommunicator calls it. Its IID is not known here, so the
    // interface carries none; the DispIds are those AxCommunicator gives the properties.
    public interface ICommunicator
    {
        [DispId(6)]
        string AppPath { set; }

        [DispId(7)]
        short ClientMode { get; set; }

        [DispId(10)]
        string CDPath { set; }

        void RestoreData(object stockCode, object version);

        void DeleteData(object stockCode);

        void Cancel();

        void SetDataServer(string dataServer, string dataPath, short dataPort);

        void SetListServer(string listServer, string listPath, short listPort);

        void RequestData(object fileName, object occurTime, int fileCount);

        void RequestList(short timingFlg, int lastDate, bool silentFlg);
    }
}
