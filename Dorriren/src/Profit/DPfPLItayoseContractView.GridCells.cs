/*
 * Works out where each market-data category sits in the mSpread grid and whether a category is
 * shown for a given session format, then fills the term high/low cells and previous-day difference
 * cells for the contract picked in mCmbContract. DisplayPrevious drives the fill: it reads the
 * selected ItayoseInfo, writes the volume and match-volume differences through
 * DisplayPreviousValue, then handles each term statistic in turn. For each one it calls GetCell,
 * moves mSpread's current Col and Row, and then sets Text, ForeColor or BackColor. Every write
 * goes to whichever cell is current, so the cursor must be moved before each assignment.
 * Repainting is switched off for the whole batch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorriren.Core;
using static Dorriren.Core.DPLModel;

namespace Dorriren.Profit {
    public partial class DPfPLItayoseContractView : DPfPLView, IMasterUpdateable {
        /// <summary>
        /// Returns the row and column for a category through out parameters, so callers can point
        /// mSpread at the cell. Columns are grouped by kind: column 3 holds the six session rows
        /// 2–7, column 5 holds opening, high, low, latest, previous-day and hana, column 7 holds
        /// term prices and orders, column 9 holds volume, and column SPREAD_COL_COUNT holds match
        /// volume. For example, Morning2Highest and After3Highest both give row 3, column 5, so the
        /// six sessions share one cell.
        /// </summary>
        private void GetCell(DataCategory category, out int row, out int col)
        {
            // Categories matched by no case keep these defaults, so the caller gets row 0, column
            // 0.
            row = 0;
            col = 0;
            switch (category)
            {
                case DataCategory.Morning1:
                    row = 2;
                    col = 3;
                    break;
                case DataCategory.Morning2:
                    row = 3;
                    col = 3;
                    break;
                case DataCategory.Morning3:
                    row = 4;
                    col = 3;
                    break;
                case DataCategory.After1:
                    row = 5;
                    col = 3;
                    break;
                case DataCategory.After2:
                    row = 6;
                    col = 3;
                    break;
                case DataCategory.After3:
                    row = 7;
                    col = 3;
                    break;
                // All six session variants of a statistic map to one cell, so only one session's
                // value is shown there at a time; ChkDispBasetu is what separates sessions.
                case DataCategory.Morning1Opening:
                case DataCategory.Morning2Opening:
                case DataCategory.Morning3Opening:
                case DataCategory.After1Opening:
                case DataCategory.After2Opening:
                case DataCategory.After3Opening:
                    row = 2;
                    col = 5;
                    break;
                case DataCategory.Morning1Highest:
                case DataCategory.Morning2Highest:
                case DataCategory.Morning3Highest:
                case DataCategory.After1Highest:
                case DataCategory.After2Highest:
                case DataCategory.After3Highest:
                    row = 3;
                    col = 5;
                    break;
                case DataCategory.Morning1Lowest:
                case DataCategory.Morning2Lowest:
                case DataCategory.Morning3Lowest:
                case DataCategory.After1Lowest:
                case DataCategory.After2Lowest:
                case DataCategory.After3Lowest:
                    row = 4;
                    col = 5;
                    break;
                case DataCategory.Saishin:
                    row = 5;
                    col = 5;
                    break;
                case DataCategory.Zenjitsuhi:
                    row = 6;
                    col = 5;
                    break;
                case DataCategory.Morning1Hana:
                case DataCategory.Morning2Hana:
                case DataCategory.Morning3Hana:
                case DataCategory.After1Hana:
                case DataCategory.After2Hana:
                case DataCategory.After3Hana:
                    row = 7;
                    col = 5;
                    break;
                case DataCategory.TermHighestPrice:
                    row = 2;
                    col = 7;
                    break;
                case DataCategory.TermHighestPriceDate:
                    row = 3;
                    col = 7;
                    break;
                case DataCategory.TermLowestPrice:
                    row = 4;
                    col = 7;
                    break;
                case DataCategory.TermLowestPriceDate:
                    row = 5;
                    col = 7;
                    break;
                case DataCategory.Morning1SellOrder:
                case DataCategory.Morning2SellOrder:
                case DataCategory.Morning3SellOrder:
                case DataCategory.After1SellOrder:
                case DataCategory.After2SellOrder:
                case DataCategory.After3SellOrder:
                    row = 6;
                    col = 7;
                    break;
                case DataCategory.Morning1BuyOrder:
                case DataCategory.Morning2BuyOrder:
                case DataCategory.Morning3BuyOrder:
                case DataCategory.After1BuyOrder:
                case DataCategory.After2BuyOrder:
                case DataCategory.After3BuyOrder:
                    row = 7;
                    col = 7;
                    break;
                case DataCategory.Volume:
                    row = 2;
                    col = 9;
                    break;
                case DataCategory.VolumeZenjitsu:
                    row = 3;
                    col = 9;
                    break;
                case DataCategory.TermHighestVolume:
                    row = 4;
                    col = 9;
                    break;
                case DataCategory.TermHighestVolumeDate:
                    row = 5;
                    col = 9;
                    break;
                case DataCategory.TermLowestVolume:
                    row = 6;
                    col = 9;
                    break;
                case DataCategory.TermLowestVolumeDate:
                    row = 7;
                    col = 9;
                    break;
                // Match-volume statistics use SPREAD_COL_COUNT itself as the column index, rows 2
                // to 7, in the same row order as the volume block in column 9.
                case DataCategory.MatchVolume:
                    row = 2;
                    col = SPREAD_COL_COUNT;
                    break;
                case DataCategory.MatchVolumeZenjitsu:
                    row = 3;
                    col = SPREAD_COL_COUNT;
                    break;
                case DataCategory.TermHighestMatchVolume:
                    row = 4;
                    col = SPREAD_COL_COUNT;
                    break;
                case DataCategory.TermHighestMatchVolumeDate:
                    row = 5;
                    col = SPREAD_COL_COUNT;
                    break;
                case DataCategory.TermLowestMatchVolume:
                    row = 6;
                    col = SPREAD_COL_COUNT;
                    break;
                case DataCategory.TermLowestMatchVolumeDate:
                    row = 7;
                    col = SPREAD_COL_COUNT;
                    break;
            }
        }

        /// <summary>
        /// Decides whether a category is shown under a session format. The rule is "this session or
        /// any later one": a format lets through categories of its own session and of every later
        /// session, and hides earlier ones. For example, with basetu After1, Morning3Opening gives
        /// false and After2Hana gives true. Each Temp format behaves the same as its non-Temp
        /// partner. A format value not listed in the outer switch also gives false.
        /// </summary>
        private bool ChkDispBasetu(DataCategory category, BasetuFormat basetu)
        {
            // False is the default, so any category missing from the matching inner switch is
            // hidden. Under the Morning2 format and later ones, this includes categories with no
            // session, such as Saishin, Volume and the term values.
            bool flg = false;

            switch (basetu)
            {
                // With no format, and with the first morning format, every category is accepted,
                // including the ones with no session.
                case BasetuFormat.None:
                    flg = true;
                    break;
                case BasetuFormat.Morning1Temp:
                case BasetuFormat.Morning1:
                    flg = true;
                    break;
                // From Morning2 on, the accepted set shrinks by one session per format. Morning2
                // accepts the Morning2, Morning3 and After1–3 variants of each session statistic.
                case BasetuFormat.Morning2Temp:
                case BasetuFormat.Morning2:
                    switch (category)
                    {
                        case DataCategory.Morning2:
                        case DataCategory.Morning3:
                        case DataCategory.After1:
                        case DataCategory.After2:
                        case DataCategory.After3:
                        case DataCategory.Morning2Opening:
                        case DataCategory.Morning3Opening:
                        case DataCategory.After1Opening:
                        case DataCategory.After2Opening:
                        case DataCategory.After3Opening:
                        case DataCategory.Morning2Highest:
                        case DataCategory.Morning3Highest:
                        case DataCategory.After1Highest:
                        case DataCategory.After2Highest:
                        case DataCategory.After3Highest:
                        case DataCategory.Morning2Lowest:
                        case DataCategory.Morning3Lowest:
                        case DataCategory.After1Lowest:
                        case DataCategory.After2Lowest:
                        case DataCategory.After3Lowest:
                        case DataCategory.Morning2Hana:
                        case DataCategory.Morning3Hana:
                        case DataCategory.After1Hana:
                        case DataCategory.After2Hana:
                        case DataCategory.After3Hana:
                        case DataCategory.Morning2SellOrder:
                        case DataCategory.Morning3SellOrder:
                        case DataCategory.After1SellOrder:
                        case DataCategory.After2SellOrder:
                        case DataCategory.After3SellOrder:
                        case DataCategory.Morning2BuyOrder:
                        case DataCategory.Morning3BuyOrder:
                        case DataCategory.After1BuyOrder:
                        case DataCategory.After2BuyOrder:
                        case DataCategory.After3BuyOrder:
                            flg = true;
                            break;
                    }

                    break;
                case BasetuFormat.Morning3Temp:
                case BasetuFormat.Morning3:
                    switch (category)
                    {
                        case DataCategory.Morning3:
                        case DataCategory.After1:
                        case DataCategory.After2:
                        case DataCategory.After3:
                        case DataCategory.Morning3Opening:
                        case DataCategory.After1Opening:
                        case DataCategory.After2Opening:
                        case DataCategory.After3Opening:
                        case DataCategory.Morning3Highest:
                        case DataCategory.After1Highest:
                        case DataCategory.After2Highest:
                        case DataCategory.After3Highest:
                        case DataCategory.Morning3Lowest:
                        case DataCategory.After1Lowest:
                        case DataCategory.After2Lowest:
                        case DataCategory.After3Lowest:
                        case DataCategory.Morning3Hana:
                        case DataCategory.After1Hana:
                        case DataCategory.After2Hana:
                        case DataCategory.After3Hana:
                        case DataCategory.Morning3SellOrder:
                        case DataCategory.After1SellOrder:
                        case DataCategory.After2SellOrder:
                        case DataCategory.After3SellOrder:
                        case DataCategory.Morning3BuyOrder:
                        case DataCategory.After1BuyOrder:
                        case DataCategory.After2BuyOrder:
                        case DataCategory.After3BuyOrder:
                            flg = true;
                            break;
                    }

                    break;
                case BasetuFormat.After1Temp:
                case BasetuFormat.After1:
                    switch (category)
                    {
                        case DataCategory.After1:
                        case DataCategory.After2:
                        case DataCategory.After3:
                        case DataCategory.After1Opening:
                        case DataCategory.After2Opening:
                        case DataCategory.After3Opening:
                        case DataCategory.After1Highest:
                        case DataCategory.After2Highest:
                        case DataCategory.After3Highest:
                        case DataCategory.After1Lowest:
                        case DataCategory.After2Lowest:
                        case DataCategory.After3Lowest:
                        case DataCategory.After1Hana:
                        case DataCategory.After2Hana:
                        case DataCategory.After3Hana:
                        case DataCategory.After1SellOrder:
                        case DataCategory.After2SellOrder:
                        case DataCategory.After3SellOrder:
                        case DataCategory.After1BuyOrder:
                        case DataCategory.After2BuyOrder:
                        case DataCategory.After3BuyOrder:
                            flg = true;
                            break;
                        // These cases break with flg still false. That has the same result as
                        // leaving them out, so morning categories, Saishin and Zenjitsuhi stay
                        // hidden under After1.
                        case DataCategory.Morning1Opening:break;
                        case DataCategory.Morning2Opening:break;
                        case DataCategory.Morning3Opening:break;
                        case DataCategory.Morning1Highest:break;
                        case DataCategory.Morning2Highest:break;
                        case DataCategory.Morning3Highest:break;
                        case DataCategory.Morning1Lowest: break;
                        case DataCategory.Morning2Lowest: break;
                        case DataCategory.Morning3Lowest: break;
                        case DataCategory.Saishin:break;
                        case DataCategory.Zenjitsuhi: break;
                        case DataCategory.Morning1Hana: break;
                        case DataCategory.Morning2Hana: break;
                        case DataCategory.Morning3Hana: break;
                        case DataCategory.Morning1BuyOrder: break;
                        case DataCategory.Morning2BuyOrder: break;
                        case DataCategory.Morning3BuyOrder: break;
                    }

                    break;
                case BasetuFormat.After2Temp:
                case BasetuFormat.After2:
                    switch (category)
                    {
                        case DataCategory.After2:
                        case DataCategory.After3:
                        case DataCategory.After2Opening:
                        case DataCategory.After3Opening:
                        case DataCategory.After2Highest:
                        case DataCategory.After3Highest:
                        case DataCategory.After2Lowest:
                        case DataCategory.After3Lowest:
                        case DataCategory.After2Hana:
                        case DataCategory.After3Hana:
                        case DataCategory.After2SellOrder:
                        case DataCategory.After3SellOrder:
                        case DataCategory.After2BuyOrder:
                        case DataCategory.After3BuyOrder:
                            flg = true;
                            break;
                    }

                    break;
                // The last afternoon format accepts only the After3 variants, seven categories in
                // all.
                case BasetuFormat.After3Temp:
                case BasetuFormat.After3:
                    switch (category)
                    {
                        case DataCategory.After3:
                        case DataCategory.After3Opening:
                        case DataCategory.After3Highest:
                        case DataCategory.After3Lowest:
                        case DataCategory.After3Hana:
                        case DataCategory.After3SellOrder:
                        case DataCategory.After3BuyOrder:
                            flg = true;
                            break;
                    }

                    break;
            }

            return flg;
        }

        /// <summary>
        /// Fills the term and previous-day cells for the contract currently selected in
        /// mCmbContract. Each term statistic follows the same pattern. If ChkTermData approves
        /// today's value, that value is written and its date cell gets RequestDate. Otherwise the
        /// stored term value and date are written, but only when both are present. Only the
        /// lowest-volume block has an extra outer guard. mSpread's current cell is shared state, so
        /// every text and colour write depends on the GetCell and Col/Row lines just before it.
        /// </summary>
        private void DisplayPrevious()
        {
            // Turns repainting off during the many single-cell writes below; it is turned back on
            // at the end of the method.
            mSpread.ReDraw = false;

            ItayoseInfo crntInfo = new ItayoseInfo();
            int colNum = 0;
            int rowNum = 0;
            // The selected combo item is cast to ItayoseInfo. A different item type throws
            // InvalidCastException, and with no selection crntInfo becomes null, so the member
            // access below fails.
            crntInfo = (ItayoseInfo) mCmbContract.SelectedItem;

            // The previous-day difference cells are written first. Each of these calls returns
            // without touching its cell when the previous value is missing.
            DisplayPreviousValue(crntInfo, DataCategory.VolumeZenjitsu);
            DisplayPreviousValue(crntInfo, DataCategory.MatchVolumeZenjitsu);

            // The cursor moves to the term-high cell before the branch because both branches write
            // their value there: DisplayValue in the first, mSpread.Text in the else.
            GetCell(DataCategory.TermHighestPrice, out rowNum, out colNum);
            mSpread.Col = colNum;
            mSpread.Row = rowNum;
            // ChkTermData decides whether the request-day high replaces the stored term high. When
            // it does, the date cell is stamped with RequestDate rather than a stored date.
            if (ChkTermData(crntInfo, crntInfo.highPrice, DataCategory.TermHighestPrice))
            {
                DisplayValue(crntInfo.highPrice, null, colNum, rowNum, DataType.Normal);

                GetCell(DataCategory.TermHighestPriceDate, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                SetTermRevColor(crntInfo.lowPrice.Status, DPLDetails.SPECIAL_SIGN.NONE, colNum, rowNum);
                mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
            }
            else
            {
                // The stored term high and its date are written only as a pair. If either is null,
                // both cells keep whatever they held before.
                if (crntInfo.termHighest != null && crntInfo.termHighestDate != null)
                {
                    // Prices are formatted with the stock's own decimal places; the volume blocks
                    // below use 0.
                    mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termHighest.Val, stockInfo.decimalPoint),
                        FormStatus.UserFont);

                    GetCell(DataCategory.TermHighestPriceDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(crntInfo.termHighestDate.Val), FormStatus.UserFont);
                }
            }

            // Term-low handling mirrors the term-high block, using lowPrice, termLowest and
            // termLowestDate.
            GetCell(DataCategory.TermLowestPrice, out rowNum, out colNum);
            mSpread.Col = colNum;
            mSpread.Row = rowNum;
            if (ChkTermData(crntInfo, crntInfo.lowPrice, DataCategory.TermLowestPrice))
            {
                DisplayValue(crntInfo.lowPrice, null, colNum, rowNum, DataType.Normal);

                GetCell(DataCategory.TermLowestPriceDate, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                SetTermRevColor(crntInfo.highPrice.Status, DPLDetails.SPECIAL_SIGN.NONE, colNum, rowNum);
                mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
            }
            else
            {
                if (crntInfo.termLowest != null && crntInfo.termLowestDate != null)
                {
                    mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termLowest.Val, stockInfo.decimalPoint),
                        FormStatus.UserFont);

                    GetCell(DataCategory.TermLowestPriceDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(crntInfo.termLowestDate.Val), FormStatus.UserFont);
                }
            }

            // The volume blocks take a DataType.Volume display and set no extra date-cell colour
            // before writing the date text, unlike the two price blocks.
            GetCell(DataCategory.TermHighestVolume, out rowNum, out colNum);
            mSpread.Col = colNum;
            mSpread.Row = rowNum;
            if (ChkTermData(crntInfo, crntInfo.volume, DataCategory.TermHighestVolume))
            {
                DisplayValue(crntInfo.volume, null, colNum, rowNum, DataType.Volume);

                GetCell(DataCategory.TermHighestVolumeDate, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
            }
            else
            {
                if ((crntInfo.termHighestVolume != null && crntInfo.termHighestVolumeDate != null))
                {
                    mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termHighestVolume.Val, 0),
                        FormStatus.UserFont);

                    GetCell(DataCategory.TermHighestVolumeDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(crntInfo.termHighestVolumeDate.Val), FormStatus.UserFont);
                }
            }

            // Unlike the other statistics, the lowest-volume cells are skipped entirely when no
            // stored term lowest volume exists, even if today's volume could qualify.
            if (crntInfo.termLowestVolume != null)
            {
                GetCell(DataCategory.TermLowestVolume, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                // Today's volume becomes the term low only when ChkTermData agrees and
                // mDispLowestFlg is set. If either is false, the stored low and its date are
                // shown.
                if (ChkTermData(crntInfo, crntInfo.volume, DataCategory.TermLowestVolume) && mDispLowestFlg)
                {
                    DisplayValue(crntInfo.volume, null, colNum, rowNum, DataType.Volume);

                    GetCell(DataCategory.TermLowestVolumeDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
                }
                else
                {
                    if (crntInfo.termLowestVolume != null && crntInfo.termLowestVolumeDate != null)
                    {
                        mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termLowestVolume.Val, 0),
                            FormStatus.UserFont);

                        GetCell(DataCategory.TermLowestVolumeDate, out rowNum, out colNum);
                        mSpread.Col = colNum;
                        mSpread.Row = rowNum;
                        mSpread.Text = FontFormat(TMFormat(crntInfo.termLowestVolumeDate.Val), FormStatus.UserFont);
                    }
                }
            }

            // The match-volume high and low blocks repeat the volume pattern in the
            // SPREAD_COL_COUNT column, using crntInfo.matchVolume as today's value.
            GetCell(DataCategory.TermHighestMatchVolume, out rowNum, out colNum);
            mSpread.Col = colNum;
            mSpread.Row = rowNum;
            if (ChkTermData(crntInfo, crntInfo.matchVolume, DataCategory.TermHighestMatchVolume))
            {
                DisplayValue(crntInfo.matchVolume, null, colNum, rowNum, DataType.Volume);

                GetCell(DataCategory.TermHighestMatchVolumeDate, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
            }
            else
            {
                if (crntInfo.termHighestMatchVolume != null && crntInfo.termHighestMatchVolumeDate != null)
                {
                    mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termHighestMatchVolume.Val, 0),
                        FormStatus.UserFont);

                    GetCell(DataCategory.TermHighestMatchVolumeDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(crntInfo.termHighestMatchVolumeDate.Val), FormStatus.UserFont);
                }
            }

            GetCell(DataCategory.TermLowestMatchVolume, out rowNum, out colNum);
            mSpread.Col = colNum;
            mSpread.Row = rowNum;
            if (ChkTermData(crntInfo, crntInfo.matchVolume, DataCategory.TermLowestMatchVolume))
            {
                DisplayValue(crntInfo.matchVolume, null, colNum, rowNum, DataType.Volume);

                GetCell(DataCategory.TermLowestMatchVolumeDate, out rowNum, out colNum);
                mSpread.Col = colNum;
                mSpread.Row = rowNum;
                mSpread.Text = FontFormat(TMFormat(RequestDate), FormStatus.UserFont);
            }
            else
            {
                if (crntInfo.termLowestMatchVolume != null && crntInfo.termLowestMatchVolumeDate != null)
                {
                    mSpread.Text = FontFormat(GetPriceWithComma(crntInfo.termLowestMatchVolume.Val, 0),
                        FormStatus.UserFont);

                    GetCell(DataCategory.TermLowestMatchVolumeDate, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(TMFormat(crntInfo.termLowestMatchVolumeDate.Val), FormStatus.UserFont);
                }
            }

            // Repainting resumes only here, so an early exit before this line would leave the grid
            // with ReDraw off.
            mSpread.ReDraw = true;
        }

        /// <summary>
        /// Writes one previous-day difference cell. Only VolumeZenjitsu and MatchVolumeZenjitsu are
        /// handled; any other category does nothing. A missing previous value returns before the
        /// cursor moves, so the cell keeps its old text and colours.
        /// </summary>
        private void DisplayPreviousValue(ItayoseInfo info, DataCategory category)
        {
            int rowNum = 0;
            int colNum = 0;

            switch (category)
            {
                case DataCategory.VolumeZenjitsu:
                    if (info.previousVolume == null)
                        return;
                    GetCell(DataCategory.VolumeZenjitsu, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    // The Display…OnSpread helper sets ForeColor and BackColor on the current cell
                    // while building the text. That is why Col and Row are set before the call,
                    // and not only before the Text assignment.
                    mSpread.Text = FontFormat(DisplayVolumePreviousRateOnSpread(info), FormStatus.UserFont);
                    break;
                case DataCategory.MatchVolumeZenjitsu:
                    if (info.previousMatchVolume == null)
                        return;
                    GetCell(DataCategory.MatchVolumeZenjitsu, out rowNum, out colNum);
                    mSpread.Col = colNum;
                    mSpread.Row = rowNum;
                    mSpread.Text = FontFormat(DisplayMatchVolumePreviousRateOnSpread(info), FormStatus.UserFont);
                    break;
            }
        }

        /// <summary>
        /// Builds the text for the volume change against the previous day and colours the current
        /// cell to match. Both values go through Convert.ToInt64 and are subtracted, so each must
        /// convert to a 64-bit integer. For example, volume 12000 and previous 15000 give "-3000",
        /// sign -1 and the minus colour. The result is formatted with 0 decimals by
        /// GetPreviousRatioWithComma.
        /// </summary>
        private string DisplayVolumePreviousRateOnSpread(ItayoseInfo info)
        {
            int sgn = 0;
            // If either value is missing, it returns an empty string without changing the cell's
            // colours.
            if (info.volume == null || info.previousVolume == null)
            {
                return "";
            }
            else
            {
                string val =
                    System.Convert.ToString((System.Convert.ToInt64(info.volume.Val) -
                                             System.Convert.ToInt64(info.previousVolume.Val)));
                // The sign is passed on for the non-normal status path. For NORMAL status,
                // SelectPreviousColorValues works the sign out again from val.
                sgn = GetPlusMinusSign(val);

                Color fc;
                Color bc;
                SelectPreviousColorValues(val, info.volume.Status, sgn, out fc, out bc);
                mSpread.ForeColor = fc;
                mSpread.BackColor = bc;

                return GetPreviousRatioWithComma(val, 0);
            }
        }

        /// <summary>
        /// This is the match-volume counterpart of the method above. It uses matchVolume minus
        /// previousMatchVolume and colours by matchVolume's status.
        /// </summary>
        private string DisplayMatchVolumePreviousRateOnSpread(ItayoseInfo info)
        {
            int sgn = 0;
            if (info.matchVolume == null || info.previousMatchVolume == null)
            {
                return "";
            }
            else
            {
                string val =
                    System.Convert.ToString((System.Convert.ToInt64(info.matchVolume.Val) -
                                             System.Convert.ToInt64(info.previousMatchVolume.Val)));
                sgn = GetPlusMinusSign(val);

                Color fc;
                Color bc;
                SelectPreviousColorValues(val, info.matchVolume.Status, sgn, out fc, out bc);
                mSpread.ForeColor = fc;
                mSpread.BackColor = bc;

                return GetPreviousRatioWithComma(val, 0);
            }
        }

        /// <summary>
        /// Chooses the foreground and background colours for a previous-day difference. The
        /// defaults are the equal colour on PriceBackColor. Under NORMAL status only the foreground
        /// changes, following the sign of val, and the background stays PriceBackColor. Under any
        /// other status the sign argument picks a reverse colour pair for both. For example, a
        /// non-normal status with sign 1 gives RatePlusRevForeColor on RatePlusRevBackColor. A sign
        /// outside -1..1 leaves the defaults.
        /// </summary>
        protected void SelectPreviousColorValues(string val, DPLDetails.STATUS status, int sign, out Color fc,
            out Color bc)
        {
            fc = RateEqualForeColor;
            bc = PriceBackColor;

            if (status == DPLDetails.STATUS.NORMAL)
            {
                // This path ignores the sign argument and gets the sign from the text value
                // itself.
                switch (GetPlusMinusSign(val))
                {
                    case -1:
                        fc = RateMinusForeColor;
                        break;
                    case 0:
                        fc = RateEqualForeColor;
                        break;
                    case 1:
                        fc = RatePlusForeColor;
                        break;
                }
            }
            else
            {
                switch (sign)
                {
                    case -1:
                        fc = RateMinusRevForeColor;
                        bc = RateMinusRevBackColor;
                        break;
                    case 0:
                        fc = RateEqualRevForeColor;
                        bc = RateEqualRevBackColor;
                        break;
                    case 1:
                        fc = RatePlusRevForeColor;
                        bc = RatePlusRevBackColor;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the display text for a term value and applies its colours to the current cell. A
        /// null d returns an empty string and leaves the colours alone. Otherwise
        /// SelectTermColorValues picks the colours from d's status and spSign before any text is
        /// built. The text then depends on d.SpecialSign: CLEAR gives empty text, END_PRICE gives
        /// the plain price, and anything else puts the special-sign marker in front of the price.
        /// </summary>
        protected virtual string DisplayTermValueOnSpread(DPLDetails d, DPLDetails.SPECIAL_SIGN spSign, int sign,
            int dec)
        {
            if (d == null)
            {
                return "";
            }
            else
            {
                Color fc;
                Color bc;
                SelectTermColorValues(d.Status, spSign, out fc, out bc);
                mSpread.ForeColor = fc;
                mSpread.BackColor = bc;

                string val = "";
                // CLEAR blanks the text, but the colours chosen above have already been applied to
                // the cell.
                if (d.SpecialSign == DPLDetails.SPECIAL_SIGN.CLEAR)
                {
                    val = "";
                }
                else if (d.SpecialSign == DPLDetails.SPECIAL_SIGN.END_PRICE)
                {
                    // In unit mode the value is converted with UnitConvert and formatted with
                    // mUnitPairStockDecimalPoint instead of dec. FormStatus must be a
                    // DPfPLFormStatus, or the cast throws.
                    if (((DPfPLFormStatus) FormStatus).UnitMode)
                        val = GetPriceWithComma(UnitConvert(d.Val, false), mUnitPairStockDecimalPoint);
                    else
                        val = GetPriceWithComma(d.Val, dec);
                }
                else
                {
                    // Other signs put the marker from GetSpecialSign in front of the formatted
                    // price, with no space added between them.
                    val = GetSpecialSign(d) + GetPriceWithComma(d.Val, dec);
                }

                // The result is trimmed, so any padding at either end, whether from the sign or
                // the formatted price, is removed before display.
                return val.Trim();
            }
        }
    }
}
