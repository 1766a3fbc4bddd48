/*
 * Checks two kinds of control behaviour: item transfer between a linked pair of BindingListBox,
 * and export of a PieChart to every format it offers. makeLists builds the list pair on a form,
 * and each list test disposes that form when done. The list tests drive moves by selection, by
 * index list, in copy mode and through the FilterTransferringIndexes event, then read both lists'
 * Items. The chart test saves one all-red slice per format into memory. It checks SVG output by
 * parsing it and raster output by decoding it and sampling a pixel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeapUI.Charts.DataCharts;
using GeapUI.Controls;
using GeapUI.Imaging;
using Svg;
using Xunit;

namespace GEAP.Tests
{
    public class GeapUITests
    {
        /// <summary>
        /// The two lists are linked in both directions and added to a form that the caller owns;
        /// disposing the form disposes both lists with it.
        /// </summary>
        private static (Form form, BindingListBox left, BindingListBox right) makeLists(params string[] leftItems)
        {
            var form = new Form();
            var left = new BindingListBox { SelectionMode = SelectionMode.MultiExtended };
            var right = new BindingListBox { SelectionMode = SelectionMode.MultiExtended };
            // The right list gets no RightListBox, so a transfer from it towards the right has no
            // target; the first test relies on that.
            left.RightListBox = right;
            right.LeftListBox = left;
            form.Controls.Add(left);
            form.Controls.Add(right);
            // Only the left list is filled, so every item the right list ends up with came from a
            // transfer or was added by the test itself.
            left.Items.AddRange(leftItems);
            return (form, left, right);
        }

        [Fact]
        public void TransferMovesTheSelectedItemsAndTellsWhichMoved()
        {
            // Selecting indexes 0 and 2 picks "a" and "c". Moving them right leaves "b" on the
            // left and appends "a", "c" on the right in their original order.
            var (form, left, right) = makeLists("a", "b", "c");
            using (form)
            {
                // If ItemsTransferred never fired, this stays null and the Direction assertion
                // throws instead of failing cleanly.
                BindingListBox.TransferredEventArgs transferred = null;
                left.ItemsTransferred += (s, e) => transferred = e;

                left.SelectItemsByIndex(new[] { 0, 2 });
                left.TransferSelectedItems(LeftRightAlignment.Right);
                right.TransferSelectedItems(LeftRightAlignment.Right); // no list on that side: nothing moves

                Assert.Equal(new[] { "b" }, left.Items.Cast<string>());
                Assert.Equal(new[] { "a", "c" }, right.Items.Cast<string>());
                Assert.Equal(LeftRightAlignment.Right, transferred.Direction);
                Assert.Equal(new object[] { "a", "c" }, transferred.TransferredItems);
            }
        }

        [Fact]
        public void CopiedItemsStayAndAreNotAddedTwice()
        {
            var (form, left, right) = makeLists("a", "b");
            using (form)
            {
                // In copy mode the left list keeps its items. Because "a" is already on the right,
                // only "b" is added, so the right list ends as "a", "b" rather than "a", "a", "b".
                left.CopyTransferredItems = true;
                right.Items.Add("a");

                left.TransferAllItems(LeftRightAlignment.Right);

                Assert.Equal(new[] { "a", "b" }, left.Items.Cast<string>());
                Assert.Equal(new[] { "a", "b" }, right.Items.Cast<string>());
            }
        }

        [Fact]
        public void FilterKeepsTheIndexesItRemoves()
        {
            var (form, left, right) = makeLists("a", "b", "c");
            using (form)
            {
                // The handler drops index 1 from the indexes about to move. Of 0, 1 and 2, only
                // "a" and "c" move, and "b" stays on the left.
                left.FilterTransferringIndexes += (s, e) => e.TransferringIndexes.Remove(1);

                left.TransferItemsByIndexes(new[] { 0, 1, 2 }, LeftRightAlignment.Right, true);

                Assert.Equal(new[] { "b" }, left.Items.Cast<string>());
                Assert.Equal(new[] { "a", "c" }, right.Items.Cast<string>());
            }
        }

        [Fact]
        public void ChartIsSavedInEachFormatItOffers()
        {
            // With the legend off and a white background, the image holds just the pie. A pixel
            // inside the pie can then only be the slice colour.
            using (var chart = new PieChart { DisplayLegends = false, BackColor = Color.White })
            {
                // A single slice of value 10 takes the whole pie, which is why the centre label
                // reads 100%.
                chart.AddSlice(10, Color.Red, "all");
                List<SaveImageFormat> formats = chart.GetSupportedFormats().ToList();
                Assert.Contains(NativeImageFormat.Png, formats);
                Assert.Contains(SvgImageFormat.Instance, formats);

                foreach (SaveImageFormat format in formats)
                {
                    // Each format gets its own stream. The position is rewound after Save so the
                    // reader starts at the first byte.
                    var stream = new MemoryStream();
                    chart.Save(stream, new SaveImageOptions { ImageFormat = format, OutputSize = new Size(200, 160) });
                    stream.Position = 0;

                    // The SVG is parsed with the Svg library. Its width must equal the requested
                    // 200, and some ellipse must be filled with exactly the slice's red.
                    if (format is SvgImageFormat)
                    {
                        SvgDocument svg = SvgDocument.Open<SvgDocument>(stream);
                        Assert.Equal(200, svg.Width.Value);
                        Assert.Contains(svg.Descendants().OfType<SvgEllipse>(),
                                        e => e.Fill is SvgColourServer fill && fill.Colour.ToArgb() == Color.Red.ToArgb());
                    }
                    else
                    {
                        using (var image = Image.FromStream(stream))
                        {
                            // Decoding the bytes and mapping RawFormat back must return the very
                            // format instance that was offered, so each format writes what it
                            // names.
                            Assert.Same(format, NativeImageFormat.FromImageFormat(image.RawFormat));
                            // Only bitmaps are checked for size and colour; a decoded image of
                            // another Image type passes on the format check alone.
                            if (image is Bitmap bitmap)
                            {
                                Assert.Equal(new Size(200, 160), bitmap.Size);
                                // The 200×160 image has its centre at (100, 80), so (100, 120)
                                // sits 40 pixels lower. The loose bounds R>200, G<60 and B<60
                                // accept smoothed or lossy red.
                                Color inPie = bitmap.GetPixel(100, 120); // below the "100%" written at the centre
                                Assert.True(inPie.R > 200 && inPie.G < 60 && inPie.B < 60, $"{format.ShortName}: {inPie}");
                            }
                        }
                    }
                }
            }
        }
    }
}
