/*
 * Keeps one process-wide list of DModel objects; the instance is created eagerly in the static
 * field and is reached only through Instance. Callers add and remove models, look one up by
 * request context, and walk the list either through a shallow copy or through the nested
 * enumerator, which reads the live list by index.
 */
using System.Collections;

namespace Dorriren.Core {
	/// <summary>
	/// DModelを管理するContainerクラス。
	/// </summary>
	public sealed class DModelContainer : System.Collections.IEnumerable {
		/// <summary>
		/// Modelの配列。
		/// </summary>
		private ArrayList mModelArray = new ArrayList();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private DModelContainer() {
		}

		/// <summary>
		/// DModelContainerオブジェクト。
		/// </summary>
		private static DModelContainer mModelContainer = new DModelContainer();

		/// <summary>
		/// DModelContainerの唯一のインスタンスを返す。
		/// </summary>
		/// <value>DModelContainerオブジェクト</value>
		public static DModelContainer Instance {
			get {return mModelContainer;}
		}

		/// <summary>
		/// 登録されているModelからRequestContextの値が等しいModelを検索して返します。
		/// </summary>
		/// <param name="req">DRequestContextオブジェクト</param>
		/// <returns>DModelオブジェクトまたはnull。</returns>
		public DModel Find(DRequestContext req) {
			DModel ret = null;
			// A linear scan returns the first model whose request context matches, and null when
			// none matches or the list is empty.
			foreach (DModel model in mModelArray) {
				if (model.IsEqualRequestContext(req)) {
					ret = model;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Modelを追加する。
		/// </summary>
		/// <param name="model">DModelオブジェクト</param>
		public void Add(DModel model) {
			mModelArray.Add(model);
		}

		/// <summary>
		/// Modelを削除する。
		/// </summary>
		/// <param name="model">DModelオブジェクト</param>
		public void Remove(DModel model) {
			// ArrayList.Remove uses its equality check and does nothing when the model is absent.
			mModelArray.Remove(model);
		}

		/// <summary>
		/// ModelのArrayListを返す。（Clone）
		/// </summary>
		/// <returns>DModelオブジェクト配列。</returns>
		public ArrayList GetModelArrayClone() {
			// ArrayList.Clone is shallow: the copy can be changed freely, but its elements are the
			// same DModel objects.
			return (ArrayList)mModelArray.Clone();
		}

		#region IEnumerable メンバ

		public System.Collections.IEnumerator GetEnumerator() {
			return new DModelContainerEnumerator(this);
		}
		/// <summary>
		/// Reads mc.mModelArray directly with no version check, so a model added or removed during
		/// a foreach is seen by the walk and raises no exception. Example: with two models,
		/// MoveNext moves position from -1 to 0 and then 1, and then returns false.
		/// </summary>
		private class DModelContainerEnumerator : System.Collections.IEnumerator {
			private DModelContainer mc;
			int position=-1;
			public DModelContainerEnumerator(DModelContainer mc) { this.mc=mc; }
			public bool MoveNext() {
				if (position < mc.mModelArray.Count-1) {
					position ++;
					return true;
				} else return false;
			}
			public void Reset() { position=-1; }
			public object Current { get { return mc.mModelArray[position]; } }
		}
		#endregion
	}
}
