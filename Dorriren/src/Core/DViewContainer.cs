using System;
using System.Collections;

namespace Dorriren.Core
{
	/// <summary>
	/// Discription    : ビューコンテナクラス
	/// </summary>
	//-------------------------------------------------------------------------
	// 説明	   : Viewコンテナとしての機能を有するクラス
	//	このクラスが各Viewのインスタンスへの参照を管理し、配分する責任を有する
	//	メソッドは、下記になる
	//		プロパティ  Instance ：クラスのインスタンスを取得する
	//					Count ：ビュー数の取得
	//					TopLevel ：最上位のビューを取得する
	//		メソッド	LastActiveView ：最後にアクティブになったビューを取得する
	//					Find ：検索
	//					Add ：ビュー追加
	//					Remove ：ビュー削除
	//					Replace ：ビュー交換
	//					GetCategoryViewArray ：カテゴリ別ビュー取得
	//					Exit ：終了処理
	//		        IEnumerable を継承した GetEnumerator が実装されている
	// 補足	   : リストビュー対応で、DViewCheck列挙型がなくなった
	//-------------------------------------------------------------------------
	public sealed class DViewContainer : IEnumerable
	{
		/// <summary>
		/// Created eagerly as the single shared container; the constructor is private.
		/// </summary>
		private static DViewContainer mViewContainer = new DViewContainer();
		private ArrayList mViewArray = new ArrayList();
		/// <summary>
		/// Set during Exit so that views removing themselves while being disposed do not change the
		/// list mid-loop.
		/// </summary>
		private bool mDiposing = false;

		//----- コンストラクタ（private） -----
		private DViewContainer(){}
		
		//----- プロパティ（public（Get)） -----
		/// <summary>
		/// クラスのインスタンスを取得する
		/// </summary>
		public static DViewContainer Instance
		{
			get{return mViewContainer;}
		}
		
		/// <summary>
		/// ビュー数の取得
		/// </summary>
		public int Count
		{
			get{return mViewArray.Count;}
		}
		
		/// <summary>
		/// 最上位のメニューを取得
		/// </summary>
		public DView TopLevel
		{
			get
			{
				DView topLevelView = null;
				foreach(DView view in mViewArray)
				{
					// Returns the first view in insertion order that is top level, or null if
					// there is none.
					if(view.TopLevel)
					{
						topLevelView = view;
						break;
					}
				}
				return topLevelView;
			}
		}

		/// <summary>
		/// 最後にアクティブになったビューを取得する
		/// </summary>
		/// <param name="viewType"></param>
		/// <returns></returns>
		public DView LastActiveView(DConstFormStatus.VIEW_TYPE viewType)
		{
			DView ret = null;
			int lasted = 0;
			int zOrder;
			
			foreach(DView view in mViewArray)
			{
				if(! view.IsMdiContainer && view.FormStatus.ViewType == viewType)
				{
					zOrder = view.FormStatus.zOrder;
					// A lower zOrder means more recently active; with equal values the later view
					// in the list wins because of >=.
					if(ret == null || lasted >= zOrder)
					{
						lasted = zOrder;
						ret = view;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 最後にアクティブになったビューを取得する
		/// </summary>
		/// <returns></returns>
		public DView LastActiveView()
		{
			DView ret = null;
			int lasted = 0;
			int zOrder;
			
			foreach(DView view in mViewArray)
			{
				if(! view.IsMdiContainer )
				{
					zOrder = view.FormStatus.zOrder;
					if(ret == null || lasted >= zOrder)
					{
						lasted = zOrder;
						ret = view;
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// 検索
		/// </summary>
		/// <param name="fstatus"></param>
		/// <returns></returns>
		public DView Find(DFormStatus fstatus)
		{
			DView ret = null;
			foreach(DView view in mViewArray)
			{
				if(view.IsEqualFormStatus(fstatus))
				{
					ret = view;
					break;
				}
			}
			return ret;
		}
		
		/// <summary>
		/// ビュー追加
		/// </summary>
		/// <param name="view"></param>
		public void Add(DView view)
		{
			mViewArray.Add(view);
		}
		
		/// <summary>
		/// ビュー削除
		/// </summary>
		/// <param name="view"></param>
		public void Remove(DView view)
		{
			// Ignored while Exit is running, which avoids changing the list inside its foreach.
			if (! mDiposing)
				mViewArray.Remove(view);
		}
		
		/// <summary>
		/// ビュー交換
		/// </summary>
		/// <param name="oldView"></param>
		/// <param name="newView"></param>
		public void Replace(DView oldView,DView newView)
		{
			int index;
			index = mViewArray.IndexOf(oldView);
			// An oldView at index 0 or not found (-1) leaves the list unchanged.
			if(index > 0)
			{
				mViewArray.RemoveAt(index);
				mViewArray.Insert(index,newView);
			}
		}

		/// <summary>
		/// カテゴリ別ビュー取得
		/// </summary>
		/// <param name="category"></param>
		/// <returns></returns>
		public ArrayList GetCategoryViewArray(DConstFormStatus.CATEGORY category)
		{
			ArrayList ret = new ArrayList();

			foreach(DView view in mViewArray)
			{
				if(view.FormStatus.Category == category)
					ret.Add(view);
			}
			return ret;
		}

		
		/// <summary>
		/// 終了処理
		/// </summary>
		public void Exit()
		{
			// Set before disposing so that Remove calls made from view close handlers do nothing.
			mDiposing = true;
			foreach(DView view in mViewArray)
			{
				((System.ComponentModel.Component)view).Dispose();	
			}
			mViewArray.Clear();
		}

		/// <summary>
		/// 表示種別ごとのビュー数の取得
		/// </summary>
		/// <param name="viewType">種別</param>
		/// <returns>ビュー数</returns>
		public int GetViewTypeCount(DConstFormStatus.VIEW_TYPE viewType)
		{
			int count = 0;
			foreach(DView view in mViewArray)
			{
				if(view.IsEqualViewType(viewType))
					count ++;
			}
			return count;
		}

		/// <summary>
		/// カテゴリごとのビュー数の取得
		/// </summary>
		/// <param name="category">カテゴリ</param>
		/// <returns>ビュー数</returns>
		public int GetCategoryCount(DConstFormStatus.CATEGORY category)
		{
			int count = 0;
			foreach(DView view in mViewArray)
			{
				if(view.IsEqualCategory(category))
					count ++;
			}
			return count;
		}

		/// <summary>
		/// 表示種別ごとのビュー数の取得
		/// </summary>
		/// <param name="viewType">表示種別</param>
		/// <returns>ビュー数</returns>
		public int GetCategoryCount(DConstFormStatus.VIEW_TYPE viewType)
		{
			int count = 0;
			foreach(DView view in mViewArray)
			{
				if(view.IsEqualViewType(viewType))
					count ++;
			}
			return count;
		}

		/// <summary>
		/// カテゴリと表示種別ごとのビュー数の取得
		/// </summary>
		/// <param name="viewType">表示種別</param>
		/// <param name="category">カテゴリ</param>
		/// <returns>ビュー数</returns>
		public int GetCategoryCount(DConstFormStatus.VIEW_TYPE viewType,DConstFormStatus.CATEGORY category)
		{
			int count = 0;
			foreach(DView view in mViewArray)
			{
				if(view.IsEqualViewType(viewType) && 
					view.IsEqualCategory(category))
					count ++;
			}
			return count;
		}

		/// <summary>
		/// IEnumerableインターフェイスを実装
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			// DViewContainerEnumerator臨時クラスのインスタンスを作成しreturnする
			return new DViewContainerEnumerator(this);
		}
		
		/// <summary>
		/// 最後にアクティブになったビューを判定する
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public bool IsEqualLastActiveView(DView view)
		{
			// Compares only against NOMAL views; other view types never match.
			if(LastActiveView(DConstFormStatus.VIEW_TYPE.NOMAL) == view)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 最後にアクティブになったビューを判定する
		/// </summary>
		/// <param name="fstatus"></param>
		/// <returns></returns>
		public bool IsEqualLastActiveView(DFormStatus fstatus)
		{
			DView view = LastActiveView(DConstFormStatus.VIEW_TYPE.NOMAL);
			if(view == null)
				return false;
			
			if(view.IsEqualFormStatus(fstatus))
				return true;
			else
				return false;
		}

		/// <summary>
		/// 最後にアクティブになったサブビューを判定する
		/// </summary>
		/// <param name="view"></param>
		/// <returns></returns>
		public bool IsEqualLastActiveSubView(DView view)
		{
			if(LastActiveView(DConstFormStatus.VIEW_TYPE.SUBMENU) == view)
				return true;
			else
				return false;
		}

		/// <summary>
		/// 最後にアクティブになったサブビューを判定する
		/// </summary>
		/// <param name="fstatus"></param>
		/// <returns></returns>
		public bool IsEqualLastActiveSubView(DFormStatus fstatus)
		{
			DView view = LastActiveView(DConstFormStatus.VIEW_TYPE.SUBMENU);
			if(view == null)
				return false;
			
			if(view.IsEqualFormStatus(fstatus))
				return true;
			else
				return false;
		}
		/// <summary>
		/// ビューコンテナのコピーを返す
		/// </summary>
		/// <returns></returns>
		public DViewContainer Copy()
		{
			// A shallow copy: a new container that holds the same view references, so disposing a
			// view affects both.
			DViewContainer vc = new DViewContainer();
			
			foreach(DView view in mViewArray)
			{
				vc.Add(view);
			}
			return vc;
		}

		//-----------------------------------------------------------------------
		// 説明	   : 臨時クラスの宣言
		//			ビューコンテナのIEnumerableインターフェイスには、
		//			この臨時クラスを使ってイテレータを実装する
		//-----------------------------------------------------------------------
		private class DViewContainerEnumerator : IEnumerator
		{
			private DViewContainer vc;

			// ビューの位置
			private int position = -1;

			// ビューコンテナクラスの入力に対応する引数付きコンストラクタ
			public DViewContainerEnumerator(DViewContainer vc)
			{
				this.vc = vc;
			}

			// MoveNextメソッドをIEnumeratorインターフェイスから実装
			// MoveNextメソッドは、ビューコンテナの終わりに達したら、falseを返し
			// それ以外は、trueを返す必要がある
			public bool MoveNext()
			{
				// Reads the live list with no version check, so adding or removing views during a
				// foreach can skip or repeat views.
				if (position < vc.mViewArray.Count - 1) 
				{
					position++;
					return true;
				}
				else 
				{
					return false;
				}
			}

			// Resetメソッドをオーバーライド
			public void Reset()
			{
				position = -1;
			}

			// Currentプロパティをオーバーライド
			public object Current 
			{
				get 
				{
					return vc.mViewArray[position];
				}
			}
		}
	}
}
