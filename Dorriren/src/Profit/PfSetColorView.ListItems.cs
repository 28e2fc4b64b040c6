/*
 * Rebuilds a second list of screen elements (text, background, border and similar entries) for
 * whichever tab of the form is active, based on the kind the user picked on that tab. SetListItem
 * first hides the four alert labels and records the tab index in w_num. It then branches on the
 * page's Name: tabSouba rebuilds lstSItemCode from the kind in lstSKindCode, tabChart rebuilds
 * lstCItemCode from the ID returned by ChangeDrawLogicID, and tabOther rebuilds lstOItemCode from
 * the ComboItem chosen in lstOKindCode. The fields k_num and i_num are left holding the chosen
 * kind and item position. On tabSouba and tabOther the previously selected position is carried
 * into the new list, while the chart list starts at its first entry.
 */
using System;
using System.Windows.Forms;

using Dorriren.Core;

namespace Dorriren.Profit
{
	/// <summary>
	/// pf_setcolor_view の概要の説明です。
	/// </summary>
	public partial class PfSetColorView : Form
	{
        /// <summary>
        /// Takes no arguments and reads the current tab and kind selections instead, so callers
        /// must set those selections before calling. Every call hides all four alert labels before
        /// any branch runs, so only the branch for the current kind can turn them back on. A page
        /// whose Name matches none of the three checked names gets only that reset and the w_num
        /// update.
        /// </summary>
        private void SetListItem() {

            //- 制御コンポーネントの表示切換
            //- 初期化
            //- 制御コンポーネント表示切替
            lblPKehaiAlart1.Visible = false;
            // Hiding these on every call means a label shown for one kind (kind 2 on tabSouba, or
            // the FOREX snapshot on tabOther) is hidden again as soon as a different kind or tab
            // is processed.
            lblPKehaiAlart2.Visible = false;
            lblSKehaiAlart1.Visible = false;
            lblSKehaiAlart2.Visible = false;

            // w_num keeps the raw tab index, but the branch below is chosen by the page's Name.
            // Reordering the tabs therefore changes w_num but not which list is built.
            w_num = tab.SelectedIndex;
            // Indexing TabPages with SelectedIndex assumes a tab is selected; with SelectedIndex
            // at -1 the indexer throws ArgumentOutOfRangeException.
            TabPage tp = tab.TabPages[tab.SelectedIndex];
            // The comparisons are exact, case-sensitive matches against the page's Name property.
            if(tp.Name == "tabSouba"){

                // Requires lstSKindCode to have a selected entry that is an ItemInfo. The kind
                // code comes from that entry's itemIndex field, not from its position in the kind
                // list, so the order of the kind list does not change the codes handled below.
                k_num = ((ItemInfo)lstSKindCode.SelectedItem).itemIndex;
                // The position is read before Clear because clearing Items resets SelectedIndex to
                // -1; without this read the previous choice could not be carried over. It is a
                // position, so it is reapplied by position, and the same number can name a
                // different element once the list layout changes.
                i_num = lstSItemCode.SelectedIndex;	//Item index was stored to be
                lstSItemCode.Items.Clear();
                // Kind codes 0 to 5 are handled. Any other code leaves lstSItemCode empty with
                // nothing selected, and i_num keeps the old position.
                switch(k_num){
                        //- (部)株数字
                        //- (部)株数字(過少)
                        //- (部)株数字(過大)
                        //- (部)CFD数字
                        //- (部)CFD数字(過少)
                        //- (部)CFD数字(過大)
                        //- (部)価格変化(損切)
                        //- (部)為替
                        //- (部)為替反転
                        //- (部)為替反転
                    case 0:
                        // Only this kind fills the list with ItemInfo objects that carry an
                        // itemIndex; kinds 1 to 5 add plain strings. The type of the selected
                        // entry therefore depends on the kind.
                        ItemInfo item_0 = new ItemInfo();
                        item_0.itemIndex = 0;
                        item_0.itemName = "文字";
                        lstSItemCode.Items.Add(item_0);
                        
                        ItemInfo item_1 = new ItemInfo();
                        item_1.itemIndex = 1;
                        item_1.itemName = "背景";
                        lstSItemCode.Items.Add(item_1);
                        
                        ItemInfo item_2 = new ItemInfo();
                        item_2.itemIndex = 2;
                        item_2.itemName = "枠線";
                        lstSItemCode.Items.Add(item_2);
                        
                        ItemInfo item_3 = new ItemInfo();
                        item_3.itemIndex = 3;
                        item_3.itemName = "前日比(前日比変わらず)";
                        lstSItemCode.Items.Add(item_3);
                        
                        ItemInfo item_4 = new ItemInfo();
                        item_4.itemIndex = 4;
                        item_4.itemName = "反転数値(前日比変わらず)";
                        lstSItemCode.Items.Add(item_4);
                        
                        ItemInfo item_5 = new ItemInfo();
                        item_5.itemIndex = 5;
                        item_5.itemName = "反転背景(前日比変わらず)";
                        lstSItemCode.Items.Add(item_5);
                        
                        ItemInfo item_6 = new ItemInfo();
                        item_6.itemIndex = 6;
                        item_6.itemName = "前日比(前日比ﾌﾟﾗｽ)";
                        lstSItemCode.Items.Add(item_6);
                        
                        ItemInfo item_7 = new ItemInfo();
                        item_7.itemIndex = 7;
                        item_7.itemName = "反転数値(前日比ﾌﾟﾗｽ)";
                        lstSItemCode.Items.Add(item_7);
                        
                        ItemInfo item_8 = new ItemInfo();
                        item_8.itemIndex = 8;
                        item_8.itemName = "反転背景(前日比ﾌﾟﾗｽ)";
                        lstSItemCode.Items.Add(item_8);
                        
                        ItemInfo item_9 = new ItemInfo();
                        item_9.itemIndex = 9;
                        item_9.itemName = "前日比(前日比ﾏｲﾅｽ)";
                        lstSItemCode.Items.Add(item_9);
                        
                        ItemInfo item_10 = new ItemInfo();
                        item_10.itemIndex = 10;
                        item_10.itemName = "反転数値(前日比ﾏｲﾅｽ)";
                        lstSItemCode.Items.Add(item_10);
                        
                        ItemInfo item_11 = new ItemInfo();
                        item_11.itemIndex = 11;
                        item_11.itemName = "反転背景(前日比ﾏｲﾅｽ)";
                        lstSItemCode.Items.Add(item_11);
                        
                        ItemInfo item_12 = new ItemInfo();
                        item_12.itemIndex = 12;
                        item_12.itemName = "ストップ高";
                        lstSItemCode.Items.Add(item_12);
                        
                        ItemInfo item_13 = new ItemInfo();
                        item_13.itemIndex = 13;
                        item_13.itemName = "ストップ安";
                        lstSItemCode.Items.Add(item_13);
                        // Entry 17 is added right after entry 13, so from here on list position
                        // and itemIndex differ. Position 14 holds itemIndex 17, and positions 15,
                        // 16 and 17 hold itemIndex 14, 15 and 16.
                        ItemInfo item_17 = new ItemInfo();
                        item_17.itemIndex = 17;
                        item_17.itemName = "仮約定値";
                        lstSItemCode.Items.Add(item_17);

                        ItemInfo item_14 = new ItemInfo();
                        item_14.itemIndex = 14;
                        item_14.itemName = "為替";
                        lstSItemCode.Items.Add(item_14);
                        
                        ItemInfo item_15 = new ItemInfo();
                        item_15.itemIndex = 15;
                        item_15.itemName = "為替反転の数値";
                        lstSItemCode.Items.Add(item_15);
                        
                        ItemInfo item_16 = new ItemInfo();
                        item_16.itemIndex = 16;
                        item_16.itemName = "為替反転の背景";
                        lstSItemCode.Items.Add(item_16);
                        
                        // Restoration here goes by position. With no prior selection (-1) the
                        // first entry is selected, unlike kinds 1 to 5, where -1 leaves nothing
                        // selected. For example, a stored position of 14 reselects the entry whose
                        // itemIndex is 17.
                        if(i_num == -1){
                            lstSItemCode.SelectedIndex = 0;
                        }else{
                            // The list holds 18 entries, so the usable positions here are 0 to 17.
                            lstSItemCode.SelectedIndex = i_num;
                        }
                        break;
                        //- (部)前日比
                    case 1:
                        // Kinds 1, 2 and 3 add their labels as strings. Kinds 1 and 2 share the
                        // same 17 entries at positions 0 to 16, which match case 0's labels
                        // without the 仮約定値 entry.
                        lstSItemCode.Items.Add("文字");
                        lstSItemCode.Items.Add("背景");
                        lstSItemCode.Items.Add("枠線");
                        lstSItemCode.Items.Add("前日比(前日比変わらず)");
                        lstSItemCode.Items.Add("反転数値(前日比変わらず)");
                        lstSItemCode.Items.Add("反転背景(前日比変わらず)");
                        lstSItemCode.Items.Add("前日比(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("前日比(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("ストップ高");
                        lstSItemCode.Items.Add("ストップ安");
                        lstSItemCode.Items.Add("為替");
                        lstSItemCode.Items.Add("為替反転の数値");
                        lstSItemCode.Items.Add("為替反転の背景");
                        // The old position is turned back into a selection by assigning the label
                        // at that position to Text, which makes the list pick the entry with that
                        // exact text. Each case value here equals the position of its text in the
                        // list just built.
                        switch(i_num){
                            // With -1 nothing was selected before the rebuild, and after the Clear
                            // nothing is selected now either.
                            case -1:
                                break;
                            case 0:
                                lstSItemCode.Text = "文字";
                                break;
                            case 1:
                                lstSItemCode.Text = "背景";
                                break;
                            case 2:
                                lstSItemCode.Text = "枠線";
                                break;
                            case 3:
                                lstSItemCode.Text = "前日比(前日比変わらず)";
                                break;
                            case 4:
                                lstSItemCode.Text = "反転数値(前日比変わらず)";
                                break;
                            case 5:
                                lstSItemCode.Text = "反転背景(前日比変わらず)";
                                break;
                            case 6:
                                lstSItemCode.Text = "前日比(前日比ﾌﾟﾗｽ)";
                                break;
                            case 7:
                                lstSItemCode.Text = "反転数値(前日比ﾌﾟﾗｽ)";
                                break;
                            case 8:
                                lstSItemCode.Text = "反転背景(前日比ﾌﾟﾗｽ)";
                                break;
                            case 9:
                                lstSItemCode.Text = "前日比(前日比ﾏｲﾅｽ)";
                                break;
                            case 10:
                                lstSItemCode.Text = "反転数値(前日比ﾏｲﾅｽ)";
                                break;
                            case 11:
                                lstSItemCode.Text = "反転背景(前日比ﾏｲﾅｽ)";
                                break;
                            case 12:
                                lstSItemCode.Text = "ストップ高";
                                break;
                            case 13:
                                lstSItemCode.Text = "ストップ安";
                                break;
                            case 14:
                                lstSItemCode.Text = "為替";
                                break;
                            case 15:
                                lstSItemCode.Text = "為替反転の数値";
                                break;
                            case 16:
                                lstSItemCode.Text = "為替反転の背景";
                                break;
                            // A position past the last entry, such as 17 carried over from kind
                            // 3's 18-entry list, falls back to the first entry. i_num is rewritten
                            // to 0 so the stored position matches the new selection.
                            default:
                                i_num = 0;
                                lstSItemCode.Text = "文字";
                                break;
                        }
                        break;
                        //- (部)約定と売りアラート時
                    case 2:
                        // Same 17 entries and the same position-to-text mapping as kind 1; the
                        // only difference is that the alert labels below are shown.
                        lstSItemCode.Items.Add("文字");
                        lstSItemCode.Items.Add("背景");
                        lstSItemCode.Items.Add("枠線");
                        lstSItemCode.Items.Add("前日比(前日比変わらず)");
                        lstSItemCode.Items.Add("反転数値(前日比変わらず)");
                        lstSItemCode.Items.Add("反転背景(前日比変わらず)");
                        lstSItemCode.Items.Add("前日比(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("前日比(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("ストップ高");
                        lstSItemCode.Items.Add("ストップ安");
                        lstSItemCode.Items.Add("為替");
                        lstSItemCode.Items.Add("為替反転の数値");
                        lstSItemCode.Items.Add("為替反転の背景");
                        // Within this method only kind 2 shows lblPKehaiAlart1/2. Because of the
                        // reset at the top, they are hidden again when another kind is chosen.
                        lblPKehaiAlart1.Visible = true;
                        lblPKehaiAlart2.Visible = true;
                        switch(i_num){
                            case -1:
                                break;
                            case 0:
                                lstSItemCode.Text = "文字";
                                break;
                            case 1:
                                lstSItemCode.Text = "背景";
                                break;
                            case 2:
                                lstSItemCode.Text = "枠線";
                                break;
                            case 3:
                                lstSItemCode.Text = "前日比(前日比変わらず)";
                                break;
                            case 4:
                                lstSItemCode.Text = "反転数値(前日比変わらず)";
                                break;
                            case 5:
                                lstSItemCode.Text = "反転背景(前日比変わらず)";
                                break;
                            case 6:
                                lstSItemCode.Text = "前日比(前日比ﾌﾟﾗｽ)";
                                break;
                            case 7:
                                lstSItemCode.Text = "反転数値(前日比ﾌﾟﾗｽ)";
                                break;
                            case 8:
                                lstSItemCode.Text = "反転背景(前日比ﾌﾟﾗｽ)";
                                break;
                            case 9:
                                lstSItemCode.Text = "前日比(前日比ﾏｲﾅｽ)";
                                break;
                            case 10:
                                lstSItemCode.Text = "反転数値(前日比ﾏｲﾅｽ)";
                                break;
                            case 11:
                                lstSItemCode.Text = "反転背景(前日比ﾏｲﾅｽ)";
                                break;
                            case 12:
                                lstSItemCode.Text = "ストップ高";
                                break;
                            case 13:
                                lstSItemCode.Text = "ストップ安";
                                break;
                            case 14:
                                lstSItemCode.Text = "為替";
                                break;
                            case 15:
                                lstSItemCode.Text = "為替反転の数値";
                                break;
                            case 16:
                                lstSItemCode.Text = "為替反転の背景";
                                break;
                            default:
                                i_num = 0;
                                lstSItemCode.Text = "文字";
                                break;
                        }
                        break;
                        //- (部)注文中
                    case 3:
                        // Kind 3 has 18 entries: the kind 1 list with ｱｯﾄ･ｻﾞ･ﾏﾈｰ枠 inserted at
                        // position 14.
                        lstSItemCode.Items.Add("文字");
                        lstSItemCode.Items.Add("背景");
                        lstSItemCode.Items.Add("枠線");
                        lstSItemCode.Items.Add("前日比(前日比変わらず)");
                        lstSItemCode.Items.Add("反転数値(前日比変わらず)");
                        lstSItemCode.Items.Add("反転背景(前日比変わらず)");
                        lstSItemCode.Items.Add("前日比(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("前日比(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("ストップ高");
                        lstSItemCode.Items.Add("ストップ安");
                        // Because this entry sits at position 14, 為替 and the two entries after it
                        // move down one place compared with kinds 1 and 2.
                        lstSItemCode.Items.Add("ｱｯﾄ･ｻﾞ･ﾏﾈｰ枠");
                        lstSItemCode.Items.Add("為替");
                        lstSItemCode.Items.Add("為替反転の数値");
                        lstSItemCode.Items.Add("為替反転の背景");
                        switch(i_num){
                            case -1:
                                break;
                            case 0:
                                lstSItemCode.Text = "文字";
                                break;
                            case 1:
                                lstSItemCode.Text = "背景";
                                break;
                            case 2:
                                lstSItemCode.Text = "枠線";
                                break;
                            case 3:
                                lstSItemCode.Text = "前日比(前日比変わらず)";
                                break;
                            case 4:
                                lstSItemCode.Text = "反転数値(前日比変わらず)";
                                break;
                            case 5:
                                lstSItemCode.Text = "反転背景(前日比変わらず)";
                                break;
                            case 6:
                                lstSItemCode.Text = "前日比(前日比ﾌﾟﾗｽ)";
                                break;
                            case 7:
                                lstSItemCode.Text = "反転数値(前日比ﾌﾟﾗｽ)";
                                break;
                            case 8:
                                lstSItemCode.Text = "反転背景(前日比ﾌﾟﾗｽ)";
                                break;
                            case 9:
                                lstSItemCode.Text = "前日比(前日比ﾏｲﾅｽ)";
                                break;
                            case 10:
                                lstSItemCode.Text = "反転数値(前日比ﾏｲﾅｽ)";
                                break;
                            case 11:
                                lstSItemCode.Text = "反転背景(前日比ﾏｲﾅｽ)";
                                break;
                            case 12:
                                lstSItemCode.Text = "ストップ高";
                                break;
                            case 13:
                                lstSItemCode.Text = "ストップ安";
                                break;
                            case 14:
                                // Worked case: a position of 14 carried over from kind 1, where it
                                // meant 為替, selects ｱｯﾄ･ｻﾞ･ﾏﾈｰ枠 here, because restoration is by
                                // position and not by label.
                                lstSItemCode.Text = "ｱｯﾄ･ｻﾞ･ﾏﾈｰ枠";
                                break;
                            case 15:
                                lstSItemCode.Text = "為替";
                                break;
                            case 16:
                                lstSItemCode.Text = "為替反転の数値";
                                break;
                            // Position 17 exists only in this kind among the string lists. Carried
                            // to kind 1, 2, 4 or 5, it reaches that kind's default branch.
                            case 17:
                                lstSItemCode.Text = "為替反転の背景";
                                break;
                            // Positions above 17 fall back to the first entry and reset i_num to
                            // 0.
                            default:
                                i_num = 0;
                                lstSItemCode.Text = "文字";
                                break;
                        }
                        break;
                        
                        //- (Pos)板売気配
                        //- (Pos)板買気配
                        //- (Pos)歩(部)出来値
                    case 4:
                        // Kind 4 has just five entries. The first three match the other kinds,
                        // followed by 反転文字 and 反転背景 at positions 3 and 4.
                        lstSItemCode.Items.Add("文字");
                        lstSItemCode.Items.Add("背景");
                        lstSItemCode.Items.Add("枠線");
                        lstSItemCode.Items.Add("反転文字");
                        lstSItemCode.Items.Add("反転背景");
                        // Positions 0 to 4 map straight to the five labels. A larger position, for
                        // example 9 carried over from a 17-entry kind, goes to the default branch.
                        switch(i_num){
                            case -1:
                                break;
                            case 0:
                                lstSItemCode.Text = "文字";
                                break;
                            case 1:
                                lstSItemCode.Text = "背景";
                                break;
                            case 2:
                                lstSItemCode.Text = "枠線";
                                break;
                            case 3:
                                lstSItemCode.Text = "反転文字";
                                break;
                            case 4:
                                lstSItemCode.Text = "反転背景";
                                break;
                            // Falls back to the first entry and records 0 in i_num.
                            default:
                                i_num = 0;
                                lstSItemCode.Text = "文字";
                                break;
                        }
                        break;
                        //- (Pos)歩(部)前日比
                    case 5:
                        // Kind 5 keeps the first 12 entries of kind 1, positions 0 to 11, ending
                        // at 反転背景(前日比ﾏｲﾅｽ). It has no ストップ高/安 or 為替 entries.
                        lstSItemCode.Items.Add("文字");
                        lstSItemCode.Items.Add("背景");
                        lstSItemCode.Items.Add("枠線");
                        lstSItemCode.Items.Add("前日比(前日比変わらず)");
                        lstSItemCode.Items.Add("反転数値(前日比変わらず)");
                        lstSItemCode.Items.Add("反転背景(前日比変わらず)");
                        lstSItemCode.Items.Add("前日比(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾌﾟﾗｽ)");
                        lstSItemCode.Items.Add("前日比(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転数値(前日比ﾏｲﾅｽ)");
                        lstSItemCode.Items.Add("反転背景(前日比ﾏｲﾅｽ)");
                        switch(i_num){
                            case -1:
                                break;
                            case 0:
                                lstSItemCode.Text = "文字";
                                break;
                            case 1:
                                lstSItemCode.Text = "背景";
                                break;
                            case 2:
                                lstSItemCode.Text = "枠線";
                                break;
                            case 3:
                                lstSItemCode.Text = "前日比(前日比変わらず)";
                                break;
                            case 4:
                                lstSItemCode.Text = "反転数値(前日比変わらず)";
                                break;
                            case 5:
                                lstSItemCode.Text = "反転背景(前日比変わらず)";
                                break;
                            case 6:
                                lstSItemCode.Text = "前日比(前日比ﾌﾟﾗｽ)";
                                break;
                            case 7:
                                lstSItemCode.Text = "反転数値(前日比ﾌﾟﾗｽ)";
                                break;
                            case 8:
                                lstSItemCode.Text = "反転背景(前日比ﾌﾟﾗｽ)";
                                break;
                            case 9:
                                lstSItemCode.Text = "前日比(前日比ﾏｲﾅｽ)";
                                break;
                            case 10:
                                lstSItemCode.Text = "反転数値(前日比ﾏｲﾅｽ)";
                                break;
                            case 11:
                                lstSItemCode.Text = "反転背景(前日比ﾏｲﾅｽ)";
                                break;
                            // Any position from 12 upward resets the selection to the first entry
                            // and i_num to 0. For example, 12 means ストップ高 in kind 1.
                            default:
                                i_num = 0;
                                lstSItemCode.Text = "文字";
                                break;
                        }
                        break;
                }
            }else if(tp.Name == "tabChart"){

                // The chart kind comes from ChangeDrawLogicID rather than from a list entry. The
                // case values below are those drawing IDs, which are sparse, for example 93 and
                // 117 to 126 sit apart from the lower IDs.
                k_num = ChangeDrawLogicID();
                // Unlike the other two tabs, the previous item position is discarded here. i_num
                // is fixed at 0, so each rebuild of the chart list starts from its first entry.
                i_num = 0;
                lstCItemCode.Items.Clear();
                // An ID with no case here, such as 36 or 84, leaves lstCItemCode empty. The Count
                // check after the switch then skips selection.
                switch(k_num){
                    // IDs that draw the same kind of figure share a list through stacked case
                    // labels. Entry order matters because it fixes which element each list
                    // position names.
                    case 1://- (Cha)ﾛｰｿｸ
                        lstCItemCode.Items.Add("陽線");
                        lstCItemCode.Items.Add("陰線");
                        lstCItemCode.Items.Add("陽線(ﾘｱﾙ領域)");
                        lstCItemCode.Items.Add("陰線(ﾘｱﾙ領域)");
                        lstCItemCode.Items.Add("ﾘｱﾙ領域の三角形");
                        break;
                    case 2://- （チャート部）終値
                        lstCItemCode.Items.Add("折れ線");
                        break;
                    case 3://- （チャート部）バーチャート
                        lstCItemCode.Items.Add("縦棒");
                        lstCItemCode.Items.Add("縦棒(ﾘｱﾙ領域)");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("ﾘｱﾙ領域の三角形");
                        break;
                    // IDs 4 and 28 share these four entries, which are the ID 1 list without its
                    // fifth entry, ﾘｱﾙ領域の三角形.
                    case 4: //- （チャート部）棒足または棒足（ﾛﾝｸﾞ）
                    case 28:
                        lstCItemCode.Items.Add("陽線");
                        lstCItemCode.Items.Add("陰線");
                        lstCItemCode.Items.Add("陽線(ﾘｱﾙ領域)");
                        lstCItemCode.Items.Add("陰線(ﾘｱﾙ領域)");
                        break;
                    case 5: //- （チャート部）SMA
                        // Moving-average style lists put the 数値表示 entries first and the line
                        // entries after them. Here positions 0 to 2 are numeric displays and
                        // positions 3 to 5 are the 短期, 中期 and 長期 lines.
                        lstCItemCode.Items.Add("数値表示:短期");
                        lstCItemCode.Items.Add("数値表示:中期");
                        lstCItemCode.Items.Add("数値表示:長期");
                        lstCItemCode.Items.Add("短期");
                        lstCItemCode.Items.Add("中期");
                        lstCItemCode.Items.Add("長期");
                        break;
                    case 126: //- （チャート部）VWAP
                        lstCItemCode.Items.Add("数値表示:周期");
                        lstCItemCode.Items.Add("高値");
                        lstCItemCode.Items.Add("安値");
                        break;
                    // ID 93 builds exactly the same six entries as ID 5 under its own case.
                    case 93: //- （チャート部）ボリンジャー
                        lstCItemCode.Items.Add("数値表示:短期");
                        lstCItemCode.Items.Add("数値表示:中期");
                        lstCItemCode.Items.Add("数値表示:長期");
                        lstCItemCode.Items.Add("短期");
                        lstCItemCode.Items.Add("中期");
                        lstCItemCode.Items.Add("長期");
                        break;
                    // Five IDs share a two-period layout: two 数値表示 entries followed by the 短期 and
                    // 長期 lines.
                    case 11://- （チャート部）移動線
                    case 12://- （チャート部）EMA
                    case 15://- （チャート部）Wt移動ERAN
                    case 16://- （チャート部）Wt移動NHF
                    case 18://- （チャート部）ERAN
                        lstCItemCode.Items.Add("数値表示:短期");
                        lstCItemCode.Items.Add("数値表示:長期");
                        lstCItemCode.Items.Add("短期");
                        lstCItemCode.Items.Add("長期");
                        break;
                    case 6://- （チャート部）一目均衡表
                        lstCItemCode.Items.Add("基準線");
                        lstCItemCode.Items.Add("転換線");
                        lstCItemCode.Items.Add("先行ｽﾊﾟﾝ1");
                        lstCItemCode.Items.Add("先行ｽﾊﾟﾝ2");
                        lstCItemCode.Items.Add("先行ｽﾊﾟﾝ1･2の縦線");
                        lstCItemCode.Items.Add("遅行ｽﾊﾟﾝ");
                        break;
                    // Seven entries: two numeric displays (周期 and σ), the 中心線, then the ±1σ and
                    // ±2σ lines in alternating plus and minus order.
                    case 7://- （チャート部）ﾎﾞﾘﾊﾞﾝﾄﾞ
                        lstCItemCode.Items.Add("数値表示:周期");
                        lstCItemCode.Items.Add("数値表示:σ");
                        lstCItemCode.Items.Add("中心線");
                        lstCItemCode.Items.Add("+1σ");
                        lstCItemCode.Items.Add("-1σ");
                        lstCItemCode.Items.Add("+2σ");
                        lstCItemCode.Items.Add("-2σ");
                        break;
                    case 8://- （チャート部）加重ﾎﾞﾘﾊﾞﾝﾄﾞ
                        lstCItemCode.Items.Add("数値表示:周期");
                        lstCItemCode.Items.Add("数値表示:％");
                        lstCItemCode.Items.Add("中心線");
                        lstCItemCode.Items.Add("上線");
                        lstCItemCode.Items.Add("下線");
                        break;
                    case 9://- （チャート部）亜時間足
                        lstCItemCode.Items.Add("上昇ﾄﾚﾝﾄﾞ");
                        lstCItemCode.Items.Add("下降ﾄﾚﾝﾄﾞ");
                        lstCItemCode.Items.Add("上昇ﾄﾚﾝﾄﾞ（枠線）");
                        lstCItemCode.Items.Add("下降ﾄﾚﾝﾄﾞ（枠線）");
                        lstCItemCode.Items.Add("数値表示:値の上段");
                        lstCItemCode.Items.Add("数値表示:値の下段");
                        break;
                    case 10://- （チャート部）枠組み/価格帯別出来高
                        lstCItemCode.Items.Add("外枠");
                        lstCItemCode.Items.Add("価格帯別出来高分布");
                        break;
                    // IDs 13 and 14 share their three 数値表示 entries but differ in their lines: 13
                    // offers %K and %D, while 14 offers %D and %SD.
                    case 13://- （ｲﾝｼﾞｹｰﾀ部）FAST ｽﾄｷｬｽﾃｨｸｽ
                        lstCItemCode.Items.Add("数値表示:%K");
                        lstCItemCode.Items.Add("数値表示:%D");
                        lstCItemCode.Items.Add("数値表示:%SD");
                        lstCItemCode.Items.Add("%K");
                        lstCItemCode.Items.Add("%D");
                        break;
                    case 14: //- （ｲﾝｼﾞｹｰﾀ部）SLOW ｽﾄｷｬｽﾃｨｸｽ
                        lstCItemCode.Items.Add("数値表示:%K");
                        lstCItemCode.Items.Add("数値表示:%D");
                        lstCItemCode.Items.Add("数値表示:%SD");
                        lstCItemCode.Items.Add("%D");
                        lstCItemCode.Items.Add("%SD");
                        break;
                    case 17: //- （ｲﾝｼﾞｹｰﾀ部）MACD
                        lstCItemCode.Items.Add("数値表示:短期");
                        lstCItemCode.Items.Add("数値表示:長期");
                        lstCItemCode.Items.Add("数値表示:MA");
                        lstCItemCode.Items.Add("MACD");
                        lstCItemCode.Items.Add("ｼｸﾞﾅﾙ");
                        lstCItemCode.Items.Add("ｵｼﾚｰﾀ");
                        break;
                    case 19: //- （ｲﾝｼﾞｹｰﾀ部）OBV
                        lstCItemCode.Items.Add("OBV");
                        break;
                    case 20: //- （ｲﾝｼﾞｹｰﾀ部）出来高/取組高
                        lstCItemCode.Items.Add("出来高");
                        lstCItemCode.Items.Add("取組高");
                        break;
                    case 21: //- （ｲﾝｼﾞｹｰﾀ部）売買内訳
                        lstCItemCode.Items.Add("売買内訳");
                        break;
                    case 22: //- （ｲﾝｼﾞｹｰﾀ部）ｸﾞﾗﾌ_売り下位気配数/買い下位気配数
                        lstCItemCode.Items.Add("売店");
                        lstCItemCode.Items.Add("買店");
                        break;
                    case 23: //- （ｲﾝｼﾞｹｰﾀ部）ｸﾞﾗﾌ_売り自己玉/買い自己玉
                        lstCItemCode.Items.Add("売り自己玉");
                        lstCItemCode.Items.Add("買い自己玉");
                        break;
                    case 24: //- （ｲﾝｼﾞｹｰﾀ部）ｸﾞﾗﾌ_売り比率/買い比率
                        lstCItemCode.Items.Add("売り比率");
                        lstCItemCode.Items.Add("買い比率");
                        break;
                    // The three countdown IDs share a two-entry list of 上昇 and 下降.
                    case 25: //- （ｲﾝｼﾞｹｰﾀ部）後場寄り前ｶｳﾝﾄﾀﾞｳﾝ
                    case 26: //- （ｲﾝｼﾞｹｰﾀ部）後場引け前ｶｳﾝﾄﾀﾞｳﾝ
                    case 27: //- （ｲﾝｼﾞｹｰﾀ部）大引け前ｶｳﾝﾄﾀﾞｳﾝ
                        lstCItemCode.Items.Add("上昇");
                        lstCItemCode.Items.Add("下降");
                        break;
                    // Six IDs, 29 to 34, all offer a single 折れ線 entry.
                    case 29: //- （ﾘｱﾙﾁｬｰﾄ部）終値
                    case 30: //- （ﾘｱﾙﾁｬｰﾄ部）SMA
                    case 31: //- （ﾘｱﾙﾁｬｰﾄ部）加重SMA
                    case 32: //- （ﾘｱﾙﾁｬｰﾄ部）移動線
                    case 33: //- （ﾘｱﾙﾁｬｰﾄ部）EMA
                    case 34: //- （ﾘｱﾙﾁｬｰﾄ部）移動出来高加重移動平均線
                        lstCItemCode.Items.Add("折れ線");
                        break;
                    case 35: //- （ﾘｱﾙﾁｬｰﾄ部）ﾄﾚﾝﾄﾞﾗｲﾝ
                        lstCItemCode.Items.Add("ﾄﾚﾝﾄﾞﾗｲﾝ");
                        break;
                    case 37: //- （ﾘｱﾙﾁｬｰﾄ部）ﾛｰｿｸ足
                        lstCItemCode.Items.Add("折れ線");
                        lstCItemCode.Items.Add("ﾘｱﾙ領域の三角形");
                        break;
                    // IDs 38, 40, 41, 42, 45 and 46 offer the two entries 陽線 and 陰線.
                    case 38: //- （ﾘｱﾙﾁｬｰﾄ部）棒足
                    case 40: //- （ﾘｱﾙﾁｬｰﾄ部）亜時間
                    case 41: //- （ﾘｱﾙﾁｬｰﾄ部）一目均衡
                    case 42: //- （ﾘｱﾙﾁｬｰﾄ部）ﾎﾞﾘﾝｼﾞｬｰﾊﾞﾝﾄﾞ
                    case 45: //- （ﾘｱﾙﾁｬｰﾄ部）EMA
                    case 46: //- （ﾘｱﾙﾁｬｰﾄ部）加重ﾎﾞﾘﾝｼﾞｬｰﾊﾞﾝﾄﾞ
                        lstCItemCode.Items.Add("陽線");
                        lstCItemCode.Items.Add("陰線");
                        break;
                    // IDs 39, 43, 44, 47 and 48 build the same one-entry 折れ線 list as IDs 29 to 34.
                    case 39: //- （ﾘｱﾙﾁｬｰﾄ部）ﾊﾟﾗﾎﾞﾘｯｸSAR
                    case 43: //- （ﾘｱﾙﾁｬｰﾄ部）MEBO
                    case 44: //- （ﾘｱﾙﾁｬｰﾄ部）ｽｷｬｰBB
                    case 47: //- （ﾘｱﾙﾁｬｰﾄ部）出来高加重ﾎﾞﾘﾝｼﾞｬｰﾊﾞﾝﾄﾞ
                    case 48: //- （ﾘｱﾙﾁｬｰﾄ部）VWAP
                        lstCItemCode.Items.Add("折れ線");
                        break;
                    case 49: //- （ﾘｱﾙﾁｬｰﾄ部）ｻﾔ棒ｶｳﾝﾄ
                        lstCItemCode.Items.Add("ｻﾔ棒");
                        break;
                    // From here most indicator IDs start with 最大最小 横線, followed by line and label
                    // entries. The lists differ in which reference lines they name, such as
                    // 横線(30/70) and 横線(50) for ID 51.
                    case 50: //- （ｲﾝｼﾞｹｰﾀ部）出来高
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("ｴﾗｰﾒｯｾｰｼﾞ文字色");
                        break;
                    case 51: //- （ｲﾝｼﾞｹｰﾀ部）RCI
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(30/70)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(50)");
                        break;
                    case 52: //- （ｲﾝｼﾞｹｰﾀ部）RSI/ｻｲｺﾛｼﾞｶﾙ
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(50)");
                        break;
                    case 53: //- （ｲﾝｼﾞｹｰﾀ部）FAST ｽﾄｷｬｽﾃｨｸｽ
                    case 54: //- （ｲﾝｼﾞｹｰﾀ部）SLOW ｽﾄｷｬｽﾃｨｸｽ
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(50)");
                        break;
                    case 55: //- （ｲﾝｼﾞｹｰﾀ部）ﾎﾞﾘﾝｼﾞｬｰ%K
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(80/-80)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(0)");
                        break;
                    // IDs 56 and 57 have no plain 横線 entry, so 縦線 sits at position 1 here rather
                    // than 2.
                    case 56: //- （ｲﾝｼﾞｹｰﾀ部）MACD
                    case 57: //- （ｲﾝｼﾞｹｰﾀ部）MACD2
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(0)");
                        break;
                    case 59: //- （ｲﾝｼﾞｹｰﾀ部）OBV
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 58: //- （ｲﾝｼﾞｹｰﾀ部）総合指標
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(60/-40)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(0)");
                        break;
                    case 60: //- （ｲﾝｼﾞｹｰﾀ部）出来高/取組高
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(取組高)");
                        break;
                    case 61: //- （ｲﾝｼﾞｹｰﾀ部）FAST ｽﾄｷｬｽﾃｨｸｽ
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(30/70)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(50)");
                        break;
                    case 62: //- （ｲﾝｼﾞｹｰﾀ部）ADR
                    case 63: //- （ｲﾝｼﾞｹｰﾀ部）NSAD
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 64: //- （ｲﾝｼﾞｹｰﾀ部）PCCR
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(30/70)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("横線(50)");
                        break;
                    // IDs 65, 66 and 67 have three entries and no 縦線.
                    case 65: //- （ｲﾝｼﾞｹｰﾀ部）MSCI(日比)
                    case 66: //- （ｲﾝｼﾞｹｰﾀ部）MSCI(時価総額)
                    case 67: //- （ｲﾝｼﾞｹｰﾀ部）騰落率
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 76: //- （ｲﾝｼﾞｹｰﾀ部）ﾄﾞﾙ/円
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 68: //- （ｲﾝｼﾞｹｰﾀ部）騰落ﾚｼｵ
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    // Six IDs, 69 to 74, share a four-entry list in which horizontal and vertical
                    // lines are one 横線･縦線 entry and the fourth entry is 限月文字色.
                    case 69: //- （ｲﾝｼﾞｹｰﾀ部）銘柄選定
                    case 70: //- （ｲﾝｼﾞｹｰﾀ部）押目買付選定
                    case 71: //- （ｲﾝｼﾞｹｰﾀ部）戻売選定
                    case 72: //- （ｲﾝｼﾞｹｰﾀ部）騰落率
                    case 73: //- （ｲﾝｼﾞｹｰﾀ部）騰落ﾚｼｵ
                    case 74: //- （ｲﾝｼﾞｹｰﾀ部）ﾄﾞﾙ/円
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線･縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("限月文字色");
                        break;
                    case 77: //- （ｲﾝｼﾞｹｰﾀ部）NASDAQ商和
                    case 80: //- （ｲﾝｼﾞｹｰﾀ部）ﾎﾟｼﾞｼｮﾝ指標
                    case 81: //- （ｲﾝｼﾞｹｰﾀ部）ﾎﾟｼﾞｼｮﾝ一致
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 78: //- （ｲﾝｼﾞｹｰﾀ部）将来ｶﾚﾝﾀﾞｰ
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    case 79: //- （ｲﾝｼﾞｹｰﾀ部）FNGﾎﾟｼﾞｼｮﾝ
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        break;
                    // ID 75 has the single entry 日付文字色.
                    case 75: //- （ｲﾝｼﾞｹｰﾀ部）CalendarView
                        lstCItemCode.Items.Add("日付文字色");
                        break;
                    case 82: //- （ｲﾝｼﾞｹｰﾀ部）歩み値
                        lstCItemCode.Items.Add("最大最小 横線");
                        lstCItemCode.Items.Add("横線(0)");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("ﾗﾍﾞﾙ文字色");
                        lstCItemCode.Items.Add("平均値");
                        break;
                    // ID 83's five entries name areas of the chart window rather than parts of one
                    // indicator: the dividing line, three backgrounds and the no-data text.
                    case 83: //- （ｲﾝｼﾞｹｰﾀ部）PTS売買代金
                        lstCItemCode.Items.Add("ﾁｬｰﾄとｲﾝｼﾞｹｰﾀの間の線");
                        lstCItemCode.Items.Add("背景色");
                        lstCItemCode.Items.Add("ﾘｱﾙ領域の背景色");
                        lstCItemCode.Items.Add("ｸﾘｯﾋﾟﾝｸﾞ領域の背景色");
                        lstCItemCode.Items.Add("ﾃﾞｰﾀ無し文字色");
                        break;
                    case 89: //- （チャート部）CFDｸﾞﾗﾌ
                        lstCItemCode.Items.Add("陽線");
                        lstCItemCode.Items.Add("陰線");
                        break;
                    case 90: //- （チャート部）CFDｸﾞﾗﾌ(終値)
                        lstCItemCode.Items.Add("折れ線");
                        break;
                    // ID 117 pairs each base element (線 and 文字) with two reversal entries, one for
                    // highs reached and one for lows reached.
                    case 117: //- （ｲﾝｼﾞｹｰﾀ部）PTS歩み値
                        lstCItemCode.Items.Add("線");
                        lstCItemCode.Items.Add("高値達成時の線反転色");
                        lstCItemCode.Items.Add("安値達成時の線反転色");
                        lstCItemCode.Items.Add("文字");
                        lstCItemCode.Items.Add("高値達成時の文字反転色");
                        lstCItemCode.Items.Add("安値達成時の文字反転色");
                        break;
                    case 118: //- （ｲﾝｼﾞｹｰﾀ部）OSM
                        lstCItemCode.Items.Add("陽線");
                        lstCItemCode.Items.Add("陰線");
                        lstCItemCode.Items.Add("納会｢*｣マーク");
                        break;
                    // ID 119 offers six numbered entries, 1番 to 6番.
                    case 119: //- （ｲﾝｼﾞｹｰﾀ部）需給
                        lstCItemCode.Items.Add("1番");
                        lstCItemCode.Items.Add("2番");
                        lstCItemCode.Items.Add("3番");
                        lstCItemCode.Items.Add("4番");
                        lstCItemCode.Items.Add("5番");
                        lstCItemCode.Items.Add("6番");
                        break;
                    // IDs 120 and 121 share a list whose first entry is 最大最小のｸﾞﾘｯﾄﾞ横線 and whose
                    // last is 文字色.
                    case 120: //- （ｲﾝｼﾞｹｰﾀ部）ﾘｱﾙ時系列一覧
                    case 121: //- （ｲﾝｼﾞｹｰﾀ部）時系列一覧
                        lstCItemCode.Items.Add("最大最小のｸﾞﾘｯﾄﾞ横線");
                        lstCItemCode.Items.Add("横線");
                        lstCItemCode.Items.Add("縦線");
                        lstCItemCode.Items.Add("文字色");
                        break;
                    // For IDs 123 and 122 the first Add sits on the case line itself, and the
                    // lines that follow belong to the same case.
                    case 123: lstCItemCode.Items.Add("チャート部描画色");
                        lstCItemCode.Items.Add("チャート部背景色");
                        lstCItemCode.Items.Add("チャート部テキスト色");
                        lstCItemCode.Items.Add("インジケータ部背景色");
                        lstCItemCode.Items.Add("インジケータ部テキスト色");
                        lstCItemCode.Items.Add("縦線描画色");
                        break;
                    // ID 122 lists buy and sell points, a stop-loss line for each side, and two
                    // point markers.
                    case 122: lstCItemCode.Items.Add("売買ポイント(買)");
                        lstCItemCode.Items.Add("売買ポイント(売)");
                        lstCItemCode.Items.Add("損切 Line(買)");
                        lstCItemCode.Items.Add("損切 Line(売)");
                        lstCItemCode.Items.Add("損切ポイント");
                        lstCItemCode.Items.Add("仕切ポイント");
                        break;
                }

                // Selection is applied only to a non-empty list, because setting SelectedIndex to
                // 0 on an empty list throws ArgumentOutOfRangeException. With i_num fixed at 0
                // above, a non-empty list always ends with its first entry selected.
                if(lstCItemCode.Items.Count>0){
                    if(i_num == -1){
                        lstCItemCode.SelectedIndex = 0;
                    }else{
                        lstCItemCode.SelectedIndex = i_num;
                    }
                }
            }else if(tp.Name == "tabOther"){
                // The other tab needs at least one kind. With a non-empty list and no selection,
                // the first kind is selected so the cast below has an entry to read.
                if(lstOKindCode.Items.Count>0){
                    if(lstOKindCode.SelectedIndex <= -1){
                        lstOKindCode.SelectedIndex = 0;
                    }
                }else{
                    // With no kinds the method returns here, after the labels were hidden and
                    // w_num was set, leaving k_num, i_num and lstOItemCode as they were.
                    return;
                }

                // Requires the selected entry in lstOKindCode to be a ComboItem. It is read by
                // index rather than through SelectedItem.
                ComboItem item = (ComboItem)lstOKindCode.Items[lstOKindCode.SelectedIndex];

                // k_num stores the numeric value of the Contents enum, while the switch below
                // branches on the enum itself.
                k_num = Convert.ToInt16(item.Contents);
                // Read before Clear for the same reason as on tabSouba: clearing resets
                // SelectedIndex to -1.
                i_num = lstOItemCode.SelectedIndex;	//Item index was stored to be
                lstOItemCode.Items.Clear();
                // Contents values other than NEWS, MARKET, SNAPSHOT and TICKER leave lstOItemCode
                // empty with nothing selected.
                switch(item.Contents){
                    // NEWS has no body of its own and falls through to MARKET, so both build the
                    // same six-entry list.
                    case ComboItem.CONTENTS.NEWS:		//- (状態)ニュース表示
                        //- (部)当社関連ニュース
                        //- (部)総合経済ニュース
                    case ComboItem.CONTENTS.MARKET:	//- (状態)相場概況表示
                        lstOItemCode.Items.Add("ウィンドウ内の文字");
                        lstOItemCode.Items.Add("背景");
                        lstOItemCode.Items.Add("反転表示の文字");
                        lstOItemCode.Items.Add("反転表示背景");
                        lstOItemCode.Items.Add("新着");
                        lstOItemCode.Items.Add("既読");
    
                        // Positions 0 to 5 are restored by assigning the matching label to Text;
                        // -1 leaves nothing selected.
                        switch(i_num){
                            case -1:
                                break;
                            case 0:
                                lstOItemCode.Text = "ウィンドウ内の文字";
                                break;
                                
                            case 1:
                                lstOItemCode.Text = "背景";
                                break;
                                
                            case 2:
                                lstOItemCode.Text = "反転表示の文字";
                                break;
                                
                            case 3:
                                lstOItemCode.Text = "反転表示背景";
                                break;
                                
                            case 4:
                                lstOItemCode.Text = "新着";
                                break;
                                
                            case 5:
                                lstOItemCode.Text = "既読";
                                break;
                                
                            // A carried-over position above 5, such as 8 from the snapshot list,
                            // falls back to the first entry with i_num set to 0.
                            default:
                                i_num = 0;
                                lstOItemCode.Text = "ウィンドウ内の文字";
                                break;
                        }
                        break;
                        
                    // The snapshot list has 13 entries, positions 0 to 12.
                    case ComboItem.CONTENTS.SNAPSHOT: //- (状態)スナップショット
                        lstOItemCode.Items.Add("タイトルとその下線");
                        lstOItemCode.Items.Add("背景");
                        lstOItemCode.Items.Add("文字(前日比変らず)");
                        lstOItemCode.Items.Add("反転文字(前日比変らず)");
                        lstOItemCode.Items.Add("反転背景(前日比変らず)");
                        lstOItemCode.Items.Add("文字(前日比ﾌﾟﾗｽ)");
                        lstOItemCode.Items.Add("反転文字(前日比ﾌﾟﾗｽ)");
                        lstOItemCode.Items.Add("反転背景(前日比ﾌﾟﾗｽ)");
                        lstOItemCode.Items.Add("文字(前日比ﾏｲﾅｽ)");
                        lstOItemCode.Items.Add("反転文字(前日比ﾏｲﾅｽ)");
                        lstOItemCode.Items.Add("反転背景(前日比ﾏｲﾅｽ)");
                        lstOItemCode.Items.Add("ｽﾄｯﾌﾟ高の文字色");
                        lstOItemCode.Items.Add("ｽﾄｯﾌﾟ安の文字色");
                        // The snapshot alert labels depend on the service type of the
                        // DSystemStatus instance, cast to DPfSystemStatus. They are shown only for
                        // TYPE_FOREX and otherwise stay hidden from the reset at the top.
                        if(((DPfSystemStatus)DSystemStatus.Instance).ServiceType == DPfSystemStatus.SERVICE_TYPE.TYPE_FOREX){
                            lblSKehaiAlart1.Visible = true;
                            lblSKehaiAlart2.Visible = true;
                        }
                        
                        // A position of -1 selects the first entry; the Count test holds because
                        // 13 entries were just added.
                        if(i_num == -1 && lstOItemCode.Items.Count > 0){
                            lstOItemCode.SelectedIndex = 0;
                        }else{
                            // Any other position is applied directly, so 0 to 12 are the usable
                            // values. Positions carried from the news/market list (0 to 5) or the
                            // ticker list (0 to 8) always fit.
                            lstOItemCode.SelectedIndex = i_num;
                        }
                        break;
                        
                    // The ticker list has nine entries, positions 0 to 8.
                    case ComboItem.CONTENTS.TICKER:	//- (状態)ティッカー
                        lstOItemCode.Items.Add("背景");
                        lstOItemCode.Items.Add("背景（値段領域）");
                        lstOItemCode.Items.Add("背景（ニュース領域）");
                        lstOItemCode.Items.Add("固定値段文字");
                        lstOItemCode.Items.Add("値段文字（通常）");
                        lstOItemCode.Items.Add("値段文字（アラート以上）");
                        lstOItemCode.Items.Add("値段文字（アラート以下）");
                        lstOItemCode.Items.Add("値段文字（過去に達成）");
                        lstOItemCode.Items.Add("ニュース文字");
                        if(i_num == -1 && lstOItemCode.Items.Count > 0){
                            lstOItemCode.SelectedIndex = 0;
                        }else{
                            // A position past the end is clamped to the last entry instead of
                            // being reset to the first. For example, 12 carried over from the
                            // snapshot list becomes 8 and selects ニュース文字.
                            if(lstOItemCode.Items.Count <= i_num){
                                i_num = lstOItemCode.Items.Count-1;
                            }
                            // After clamping, i_num equals the selected position, so the field
                            // stays in step with the list.
                            lstOItemCode.SelectedIndex = i_num;
                        }
                        break;
                }
            }
        }
    }
}
