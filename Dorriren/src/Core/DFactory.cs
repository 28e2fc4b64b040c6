/*
 * Turns a received binary message into a data object. SetMaterials reads a 16-bit type code from
 * the start of the buffer. For the two refresh header types it follows the header to the inner
 * type code, then hands the buffer to the Creator registered for that type. The constructor fills
 * a private DCreatorEntry table that maps each real-data type to a Creator class. That table
 * builds each Creator class by reflection the first time it is needed and reuses that one instance
 * for every data type mapped to it. Unknown types, failed Creator construction and some malformed
 * buffers all come back from SetMaterials as null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using System.Xml.Serialization;

using Dorriren.Profit;

namespace Dorriren.Core
{
	/// <summary>
	/// 受信バイナリからリアルデータの実体を作成するファクトリ
	/// </summary>
    public class DFactory
	{
        #region レジスタ

        /// <summary>
        /// リアルデータの実体を作成する Creator クラスを登録しておく
        /// </summary>
        private class DCreatorEntry
        {
            /// <summary>
            /// リアルデータタイプと Creator のエントリの対応
            /// </summary>
            private System.Collections.Specialized.ListDictionary mMap = new System.Collections.Specialized.ListDictionary();
            /// <summary>
            /// Creator だったらインスタンスがはいるところ
            /// </summary>
            private System.Collections.Specialized.ListDictionary mList = new System.Collections.Specialized.ListDictionary();
            // ここに入れておけば、シングルトンパターンになる

            /// <summary>
            /// エントリの登録
            /// </summary>
            /// <param name="DataType">リアルデータのデータタイプ</param>
            /// <param name="CreatorType">Creator の Type</param>
            public void Add(DConstRealType.REALTYPE DataType, Type CreatorType)
            {
                // Only the first registration of a data type counts: a later Add for the same type
                // is ignored without any error. To move a type to another Creator, change its
                // existing line rather than adding a second one. ListDictionary compares keys with
                // Equals, so boxed enum values match by value.
                if (!mMap.Contains(DataType))
                {
                    // Only the Creator's Type is stored here; no Creator is constructed at
                    // registration, which happens later in Get when data of that type first
                    // arrives.
                    mMap.Add(DataType, CreatorType);
                }
            }

            /// <summary>
            /// Creator の取り出し。なければ、登録はずれ
            /// </summary>
            /// <param name="DataType">リアルデータのデータタイプ</param>
            /// <returns>Creator の参照</returns>
            public DCreator Get(DConstRealType.REALTYPE DataType)
            {
                // Resolves a data type in two steps: first data type to Creator Type through mMap,
                // then Creator Type to a cached instance through mList, building the instance if
                // it is missing. Every failure along the way is reported as null.
                try
                {
                    // The ListDictionary indexer yields null for an absent key rather than
                    // throwing, so an unregistered data type reaches the null check below instead
                    // of an exception.
                    Type CreatorType = mMap[DataType] as Type;
                    if (CreatorType == null)
                    {
                        // Unregistered data type; SetMaterials treats this null as "no Creator"
                        // and returns null itself.
                        return null;
                    }

                    // mList is keyed by Creator Type, not by data type. For example, PRICE and
                    // PAST_PRICE both resolve to DPLCreator and share the one instance created
                    // when either arrives first.
                    DCreator Creator = mList[CreatorType] as DCreator;
                    if (Creator == null)
                    {
                        // InvokeMember with an empty name and CreateInstance calls the public
                        // constructor that matches the empty argument array, that is, the
                        // parameterless one. Every Creator class registered in the constructor
                        // needs such a constructor, otherwise this call throws and one of the
                        // catches below returns null.
                        Creator =
                            (DCreator)CreatorType.InvokeMember(
                            "",
                            System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
                            null,
                            null,
                            new object[] { });

                        // Cached only after construction succeeded, so a Creator whose
                        // construction failed is tried again on the next message of that data
                        // type. The cache belongs to this DCreatorEntry and so to one DFactory; a
                        // second factory builds its own instances.
                        mList.Add(CreatorType, Creator);
                    }
                    // The same instance is returned for every data type mapped to this Creator
                    // Type, so any state a Creator keeps between calls is shared by all of those
                    // types.
                    return Creator;
                }
                catch (ArgumentNullException)
                {
                    // type が null
                    return null;
                }
                catch (ArgumentException)
                {
                    // Each reflection failure caught here and below becomes null. A caller
                    // therefore cannot tell a failed construction from an unregistered data type,
                    // and the exception itself is not kept.
                    return null;
                }
                catch (MissingFieldException)
                {
                    return null;
                }
                catch (MissingMethodException)
                {
                    // This is the path taken when the Creator class has no public parameterless
                    // constructor.
                    return null;
                }
                catch (System.Reflection.TargetException)
                {
                    return null;
                }
                catch (System.Reflection.AmbiguousMatchException)
                {
                    return null;
                }
                catch (MemberAccessException)
                {
                    // MemberAccessException covers a Creator Type that cannot be instantiated,
                    // such as an abstract class; the result is the same null as an unknown type.
                    return null;
                }
            }
        }

        /// <summary>
        /// Creator のエントリ
        /// </summary>
		private DCreatorEntry mCreatorEntries = new DCreatorEntry();

        #endregion

        /// <summary>
        /// 通信用の DCommThread オブジェクトの参照が入る予定
        /// </summary>
        private readonly DCommThread mCommThread = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        /// <param name="t">通信用の DCommThread オブジェクトの参照</param>
        public DFactory(DCommThread t)
        {
            // Stored before the registrations because the switch below reads
            // mCommThread.SwitchForm. Both t and its SwitchForm must be non-null, or the
            // constructor throws NullReferenceException.
            this.mCommThread = t;


            #region Creator の登録
            // ここから、どの Creator をメンテする方は


            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE, typeof(DPLCreator));
            // The live, delayed, refresh and past price variants all map to DPLCreator. Because
            // Get caches by Creator Type, one DPLCreator instance serves all seven of them.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE_DELAY, typeof(DPLCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE_REFRESH, typeof(DPLCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE_DELAY_REFRESH, typeof(DPLCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE_REFRESH_NONE, typeof(DPLCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PRICE_DELAY_REFRESH_NONE, typeof(DPLCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PAST_PRICE, typeof(DPLCreator));
            // The previous-close types use a separate Creator class and therefore get their own
            // cached instance, apart from the price one.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.LASTCLOSE, typeof(DPLBeforePriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.LASTCLOSE2, typeof(DPLBeforePriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.LASTCLOSE3, typeof(DPLBeforePriceCreator));

            // Headline, print and DORRORA news types all share one DNewsCreator. The news body has a
            // Creator of its own.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_REFRESH, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY_REFRESH, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_REFRESH_NONE, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY_REFRESH_NONE, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.REALTYPE_NEWS_DORRORA, typeof(DNewsCreator));  // ジェネックス　ニュース追加
            // The _PRINT variants mirror the plain news variants one to one and go to the same
            // class, so they share its single instance.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_REFRESH_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY_REFRESH_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_REFRESH_NONE_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWS_DELAY_REFRESH_NONE_PRINT, typeof(DNewsCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.REALTYPE_NEWS_DORRORA_PRINT, typeof(DNewsCreator));  // ジェネックス ピックアップ　
            // NEWSBODY is the only data type mapped to DNewsBodyCreator.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.NEWSBODY, typeof(DNewsBodyCreator));

            // Tick data: the plain and option tick families, six variants each (plain, DELAY,
            // REFRESH, DELAY_REFRESH, REFRESH_NONE, DELAY_REFRESH_NONE), all go to
            // DChartTickCreator.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK_DELAY, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK_REFRESH, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK_DELAY_REFRESH, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK_REFRESH_NONE, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICK_DELAY_REFRESH_NONE, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION_DELAY, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION_REFRESH, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION_DELAY_REFRESH, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION_REFRESH_NONE, typeof(DChartTickCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.TICKOPTION_DELAY_REFRESH_NONE, typeof(DChartTickCreator));

            // Each bar period from MIN1 through SETSU1 registers eight variants: plain, REFRESH,
            // DELAY, DELAY_REFRESH, REFRESH_NONE, DELAY_REFRESH_NONE, LIST and LIST_NONE. All of
            // them go to DChartFourPriceCreator. Order inside the block has no effect; only a
            // repeated key would, since the first Add wins.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1_LIST_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_LIST, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1_LIST_NONE, typeof(DChartFourPriceCreator));
            // オプションの足（リストなし）も同じ DChartFourPriceCreator が展開する。
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION, typeof(DChartFourPriceCreator));
            // These blocks are separate from the bar block above: each option period lists its own
            // six variants, and a new period has to be added in both places.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN5OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN15OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MIN30OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR2OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HOUR4OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION_DELAY, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION_DELAY_REFRESH, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION_REFRESH_NONE, typeof(DChartFourPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.SETSU1OPTION_DELAY_REFRESH_NONE, typeof(DChartFourPriceCreator));
            // The HONNE7 family, six variants, is the only one mapped to DChartSevenPriceCreator.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7, typeof(DChartSevenPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7_REFRESH, typeof(DChartSevenPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7_DELAY, typeof(DChartSevenPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7_DELAY_REFRESH, typeof(DChartSevenPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7_REFRESH_NONE, typeof(DChartSevenPriceCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.HONNE7_DELAY_REFRESH_NONE, typeof(DChartSevenPriceCreator));
            // Indicator types register only three variants per period, namely plain, REFRESH and
            // REFRESH_NONE, with no DELAY form. Any delayed indicator code would therefore find no
            // entry, and SetMaterials would return null for it.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1INDICATOR, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.DAY1INDICATOR_REFRESH_NONE, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1INDICATOR, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.WEEK1INDICATOR_REFRESH_NONE, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1INDICATOR, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH, typeof(DChartInnerFactorCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MONTH1INDICATOR_REFRESH_NONE, typeof(DChartInnerFactorCreator));


            // マクロ
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MENTE, typeof(DPfMCLoginBFCreator));
            // MENTE and MENTELOGIN map to two different Creator classes, so each gets its own
            // instance.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MENTELOGIN, typeof(DPfMCLoginAFCreator));

            // マスターシグナル
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.MASTER_SIGNAL, typeof(DMasterSignalCreator));


            // Reads DataBender through the stored comm thread. None of the three listed cases
            // registers anything, and a value outside them skips the switch, so the table comes
            // out the same for every value.
            switch (this.mCommThread.SwitchForm.DataBender)
            {
                case DConstFormStatus.DATA_BENDER.ELREVAN:
                    break;
                case DConstFormStatus.DATA_BENDER.DORRORA:
                    break;
                case DConstFormStatus.DATA_BENDER.REUTERS:
                    break;
            }


            // PONG
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.PONG, typeof(DPingPongCreator));

            // 証明書
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.CERTIFICATION, typeof(DDGCertificationCreator));

            // ユーザーシグナル
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.REALTYPE_USER_SIGNAL, typeof(DUserSignalCreator));

            // とりあえずの気配
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI, typeof(DKehaiCreator));
            // The KEHAI family registers the same six live, delayed and refresh variants as prices
            // and ticks, all to DKehaiCreator.
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI_DELAY, typeof(DKehaiCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI_REFRESH, typeof(DKehaiCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH, typeof(DKehaiCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI_REFRESH_NONE, typeof(DKehaiCreator));
            this.mCreatorEntries.Add(DConstRealType.REALTYPE.KEHAI_DELAY_REFRESH_NONE, typeof(DKehaiCreator));

            // ここまで
            #endregion
        }

		/// <summary>
		/// 受信バイナリを実体に変換し、Creator の Createを呼び出し、作成した実体を渡す
		/// </summary>
		/// <param name="RecvBuffer">受信バイナリの配列</param>
		/// <param name="Size">受信バイナリの修正長</param>
		/// <returns>作成された実体のリファレンス</returns>
        public DData SetMaterials(byte[] RecvBuffer, int Size)
        {
            // The method returns either the object built by a Creator or null, so callers must
            // check for null.
            try
            {
                // The first two bytes carry the message type code, read by BitConverter in machine
                // byte order (little-endian on x86/x64). Any 16-bit value casts to the enum
                // whether defined or not; an undefined one simply finds no Creator later.
                DConstRealType.REALTYPE RealType = (DConstRealType.REALTYPE)System.BitConverter.ToUInt16(RecvBuffer, 0);

                // DataType selects the Creator and starts equal to the outer type. Only the two
                // refresh header types replace it with an inner code, while RealType keeps the
                // outer code for CreateData.
                DConstRealType.REALTYPE DataType = RealType;
                int Index;
                if (RealType == DConstRealType.REALTYPE.REFRESHHEADER)
                {
                    // A refresh header holds a zero-terminated field starting at byte 2; IndexOf
                    // finds its terminator and +1 steps past it. The search covers the whole
                    // array, not just the first Size bytes. If no zero byte exists, IndexOf
                    // returns -1 and Index becomes 0.
                    Index = System.Array.IndexOf(RecvBuffer, (byte)0x00, 2) + 1;
                    // Twelve more bytes sit between that field and the inner type code. Example:
                    // terminator at byte 9 gives Index 10, plus 12 gives 22, so the code is read
                    // from bytes 22 and 23. With no terminator the code would come from bytes 12
                    // and 13.
                    Index += 12;
                    DataType = (DConstRealType.REALTYPE)System.BitConverter.ToUInt16(RecvBuffer, Index);
                }
                else if (RealType == DConstRealType.REALTYPE.REFRESHOPTIONHEADER)
                {
                    Index = System.Array.IndexOf(RecvBuffer, (byte)0x00, 2) + 1;
                    // The option refresh header has 24 bytes instead of 12 after the
                    // zero-terminated field. With the terminator at byte 9 the inner code is read
                    // at 10 + 24 = 34.
                    Index += 24;
                    DataType = (DConstRealType.REALTYPE)System.BitConverter.ToUInt16(RecvBuffer, Index);
                }

                // Lookup uses the inner DataType, so a refresh message is decoded by the Creator
                // of the data it wraps. For example, a refresh header whose inner code is MIN5
                // goes to DChartFourPriceCreator.
                DCreator Creator = this.mCreatorEntries.Get(DataType);
                if (Creator == null)
                {
                    // Either the data type is unregistered or its Creator could not be built; in
                    // both cases the message yields null.
                    return null;
                }
                // CreateData gets the outer RealType together with the untouched buffer and Size,
                // so the Creator itself steps over any refresh header. Size is passed through only
                // and is not compared with RecvBuffer.Length here.
                return Creator.CreateData(RealType, RecvBuffer, Size);
            }
            catch (ArgumentNullException)
            {
                // A null RecvBuffer ends here, raised by BitConverter before any lookup. The try
                // also encloses CreateData, so an ArgumentNullException thrown inside a Creator is
                // turned into null as well.
                return null;
            }
            catch (ArgumentOutOfRangeException)
            {
                // A read index past the end of the array ends here, for example a header whose
                // inner code offset lies beyond the buffer. The same exception thrown from inside
                // CreateData is also turned into null.
                return null;
            }
        }
    }
}
