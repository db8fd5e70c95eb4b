/*
 * Checks the statistics, histogram cells and value formatting of the data model against
 * hand-computable numbers. The first three tests use the items built by TestHost.BuildItems. From
 * the asserts, the first item's six samples are 1, 2 and 3 on DUT1, 2.5 and 3.5 on DUT2, and 0.5
 * on DUT3, with limits 1 to 3. The histogram tests depend on order: each RebuildCellData or Apply
 * call starts from the state that the earlier calls left behind.
 */
using System;
using System.Collections.Generic;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class DataModelTests
    {
        [Fact]
        public void TestDataComputesStatisticsFromItsMeasurements()
        {
            TestItemCollection items = TestHost.BuildItems();
            TestData total = items[0].TestDataTotal;
            Assert.Equal(6, total.SampleCount);
            // The four values inside the limits pass: 1, 2, 2.5 and 3. The values 0.5 and 3.5
            // fail.
            Assert.Equal(4, total.PassCount);
            Assert.Equal(2, total.FailCount);
            Assert.Equal(2.0 / 6.0, total.FailRatio, 12);
            Assert.Equal(2.0833333333, total.Mean, 9);
            // The sorted values are 0.5, 1, 2, 2.5, 3, 3.5; an even count gives the mean of the
            // middle two, (2 + 2.5) / 2.
            Assert.Equal(2.25, total.Median, 12);
            // This value matches dividing the squared deviations, which sum to about 6.708, by the
            // count 6 rather than 5.
            Assert.Equal(1.0573814617, total.Sigma, 9);
            Assert.Equal(0.3152441625, total.Cp, 9);
            // Cp is the limit span divided by 6 sigma: 2 / 6.344. Cpk uses the nearer limit, (3 -
            // 2.0833) / (3 * 1.0574).
            Assert.Equal(0.2889738156, total.Cpk, 9);
            Assert.Equal(0.5, total.Minimum);
            Assert.Equal(3.5, total.Maximum);
            Assert.Equal(3.0, total.Delta);
            // The latest value is DUT3's 0.5, which is outside the limits, so it is judged Fail.
            Assert.Equal(0.5, total.LatestMeasuredValue);
            Assert.Equal("Fail", total.LatestJudgeString);
            Assert.Equal("NG", total.LatestStatusString);

            // DUT1 holds 1, 2, 3 with limits 1..3: an odd count, and both limits pass.
            TestData dut1 = items[0][1];
            Assert.Equal(2.0, dut1.Median);
            Assert.Equal(3, dut1.PassCount);
            Assert.Equal("Pass", dut1.LatestJudgeString);
            Assert.False(dut1.IsInvalidStatistics);

            // FREQ was never measured on DUT3.
            Assert.True(items[2][3].IsInvalidStatistics);
            Assert.Equal(0, items[2][3].SampleCount);
            // Enumerating an item yields only the DUT numbers it has data for.
            Assert.Equal(new int[] { 1, 2 }, ToList(items[2]));
            Assert.Equal(new int[] { 1, 2, 3 }, items.DUTNoList);
            Assert.Equal(new bool[] { true, true, true }, items.SelectedDUTState);
            Assert.Equal("FREQ(FREQ_Site2)", items[2].get_TestDataTitle(TestDataCollection.DUT_NO_TOTAL));
            Assert.Equal(1, items[0].getDUTNoIndex(2, items.DUTNoList));
            // A DUT number that is not in the list gives -1.
            Assert.Equal(-1, items[0].getDUTNoIndex(7, items.DUTNoList));
        }

        [Fact]
        public void RebuildCellDataCountsCellsFlowsAndTheSelectedTotal()
        {
            TestItemCollection items = TestHost.BuildItems();
            TestDataCollection item = items[0];
            item.HistogramData.SetCellCountForce(3);
            item.RebuildCellData(items.DUTNoList, items.SelectedDUTState, false);
            // Auto: the range follows the data, 0.5 to 3.5, in cells of 1; 2.5 starts the last cell.
            Assert.Equal(0.5, item.get_CellBoudary(0), 12);
            Assert.Equal(3.5, item.get_CellBoudary(3), 12);
            // The cells are [0.5, 1.5) holding 1 and 0.5, [1.5, 2.5) holding 2, and [2.5, 3.5]
            // holding 2.5, 3 and 3.5. The top cell keeps the maximum.
            Assert.Equal(new int[] { 2, 1, 3 }, Cells(item[TestDataCollection.DUT_NO_TOTAL], 3));
            Assert.Equal(new int[] { 0, 0, 2 }, Cells(item[2], 3));

            item.HistogramData.ScaleModeX = HistogramScaleModeX.Manual;
            item.HistogramData.ManualMinimumX = 1.0;
            item.HistogramData.ManualMaximumX = 3.0;
            item.RebuildCellData(items.DUTNoList, items.SelectedDUTState, false);
            TestData total = item.TestDataTotal;
            // From 1 to 3 in cells of 2/3: 1 | 2 | 2.5 and 3, with 0.5 below the range and 3.5
            // above it.
            Assert.Equal(new int[] { 1, 1, 2 }, Cells(total, 3));
            Assert.Equal(1, total.Underflow);
            Assert.Equal(1, total.Overflow);

            // Selected-DUT mode: the total counts DUT1 and DUT3 only.
            item.RebuildCellData(items.DUTNoList, new bool[] { true, false, true }, true);
            // Without DUT2, the total keeps 1, 2 and 3 in the cells and 0.5 below the range, so
            // nothing overflows.
            Assert.Equal(new int[] { 1, 1, 1 }, Cells(total, 3));
            Assert.Equal(1, total.Underflow);
            Assert.Equal(0, total.Overflow);
        }

        [Fact]
        public void HistogramDataKeepsItsCellsCoveringTheRange()
        {
            TestItemCollection items = TestHost.BuildItems();
            HistogramData histogram = items[0].HistogramData;
            items[0].RebuildCellData(items.DUTNoList, items.SelectedDUTState, false);
            histogram.SetCellCountForce(4);
            // Four cells over the data's span of 0.5 to 3.5 give a width of 3 / 4.
            Assert.Equal(0.75, histogram.CellWidth, 12);
            Assert.Equal(3.5, histogram.MaximumX, 12);

            histogram.SetCellWidthForce(0.7);
            Assert.Equal(5, histogram.CellCount);
            // Cells of 0.7 need ceil(3 / 0.7) = 5 to cover the span, which moves the maximum to
            // 0.5 + 5 * 0.7 = 4.0.
            Assert.Equal(4.0, histogram.MaximumX, 12);
            // A set width survives the next recount; the count follows the data's range.
            items[0].RebuildCellData(items.DUTNoList, items.SelectedDUTState, false);
            Assert.Equal(0.7, histogram.CellWidth, 12);
            Assert.Equal(5, histogram.CellCount);

            HistogramData def = (HistogramData)histogram.Clone();
            def.ScaleModeX = HistogramScaleModeX.Manual;
            def.ManualMinimumX = 0.0;
            def.ManualMaximumX = 2.0;
            def.ShowMean = true;
            def.Selected = true;
            // Apply takes the manual range of 0 to 2 and ShowMean, but not Selected. With the
            // width kept at 0.7, three cells are needed, so the maximum becomes 2.1.
            histogram.Apply(def);
            Assert.True(histogram.ShowMean);
            Assert.False(histogram.Selected);
            Assert.Equal(0.0, histogram.MinimumX);
            Assert.Equal(3, histogram.CellCount);
            Assert.Equal(2.1, histogram.MaximumX, 12);

            histogram.SetCellCountForce(4);
            Assert.Equal(2.1 / 4, histogram.CellWidth, 12);

            def.ManualMinimumX = 2.0;
            // A minimum equal to the maximum is rejected, and the earlier range stays in place.
            Assert.Throws<ArgumentException>(() => histogram.Apply(def));
            Assert.Equal(0.0, histogram.MinimumX);
        }

        [Fact]
        public void ResultRealValueSortsFormatsAndShowsInvalidValues()
        {
            List<ResultRealValue> values = new List<ResultRealValue>();
            values.Add(new ResultRealValue(3.0));
            values.Add(new ResultRealValue(double.NaN));
            values.Add(new ResultRealValue(1.0));
            values.Add(new ResultRealValue(0.0, true));
            values.Add(new ResultRealValue(-2.0));
            values.Sort();
            // NaN values and values flagged invalid sort after the real numbers and print as
            // "----".
            Assert.Equal("-2 1 3 ---- ----", string.Join(" ", values));

            ResultRealValue value = new ResultRealValue(1234.56789);
            Assert.Equal(1234.56789.ToString("F2"), string.Format("{0:F2}", value));
            Assert.Equal(1234.56789.ToString("E"), value.ToStringExponent());
            // GetString rounds to two decimals here, so it parses back as 1234.57.
            Assert.Equal(1234.57, Convert.ToDouble(ResultRealValue.GetString(1234.56789)), 9);
            Assert.Equal("----", string.Format("{0:F4}", new ResultRealValue(5.0, true)));
            Assert.Equal("----", new ResultRealValue(double.NaN).ToStringExponent());
            Assert.Equal("----", ResultRealValue.GetString(double.NaN));
            Assert.Equal("----", ResultRealValue.GetString(1.0, true));
            Assert.Equal("12", ResultIntegerValue.GetString(12));
        }

        private static int[] Cells(TestData data, int count)
        {
            int[] cells = new int[count];
            for (int k = 0; k < count; k++) cells[k] = data.get_CellData(k);
            return cells;
        }

        private static int[] ToList(TestDataCollection item)
        {
            List<int> list = new List<int>();
            foreach (int dut_no in item) list.Add(dut_no);
            return list.ToArray();
        }
    }
}
