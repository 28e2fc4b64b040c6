using System.Linq;
using Dorriren.Core;
using Dorriren.Dorrora;
using StubServer;
using Xunit;

namespace Tests
{
	// The news body model as a news window's 旧 and 新 ask it, fed by the stand-in server (ClientSetup).
	public class NewsTests : ClientSetup
	{
		[Fact]
		public void ABodyOlderThanTheOldestIsAnsweredWithZeroLines()
		{
			NewsItem oldest = server.Feed.Data.NewsOf("NEWS01").First();
			DNewsBodyModel.DNewsBodyDetail answer = null;
			Pump(delegate(IView view)
			{
				// 旧 on the oldest body (DPfNewsView.GetOldBody): the one before it whose code begins alike
				DGNewsBodyRequestContext req = new DGNewsBodyRequestContext(oldest.NewsCode.Substring(0, 3) + "%", oldest.Time, DGNewsBodyRequestContext.PAST_NEWS_V2_K, false);
				req.OneShotFlg = true;
				DGNewsBodyModel model = new DGNewsBodyModel(req);
				model.NewsBodyCallBack = delegate(DNewsBodyModel.DNewsBodyDetail detail) { answer = detail; };
				Assert.True(model.Attach(view));
			}, () => answer != null);
			Assert.NotNull(answer);
			// the window's "これ以上古いデータはありません" answer (DPfNewsView.NewsBody)
			Assert.Equal(0, answer.NewsCount);
			Assert.Equal(oldest.Time, answer.ReceiveTime);
		}
	}
}
