/*
 * Checks the viewer by feeding it EmoState readings on a shown 384x384 form, then reading the
 * pixel colour at the centres of six sensor dots and what GetContactQuality reports. Reading
 * builds a 16-channel state, and Dots renders the control to a bitmap and samples it. OnForm hosts
 * the viewer for one test and disposes the form afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using Emotiv;
using Xunit;
using CQ = Emotiv.EdkDll.EE_EEG_ContactQuality_t;
using Channel = Emotiv.EdkDll.EE_InputChannels_t;
using Viewer = ContactQualityViewer.ContactQualityViewer;

namespace Tests
{
	public class ContactQualityViewerTests
	{
		static EmoState Reading(EdkDll.EE_SignalStrength_t wireless, CQ all, params CQ[] first)
		{
			var cq = new CQ[16];
			// The values in first go to channels 0, 1 and so on in order, and all fills the rest:
			// Reading(GOOD_SIGNAL, FAIR, POOR) gives channel 0 POOR and channels 1 to 15 FAIR.
			for (int i = 0; i < cq.Length; i++) cq[i] = i < first.Length ? first[i] : all;
			return new EmoState(wireless, cq);
		}

		// At 384x384 the sensor grid is drawn unscaled: a dot at grid point (x, y) has its centre at (x - 3, y).
		static Color[] Dots(Viewer viewer, params Point[] grid)
		{
			using (var bitmap = new Bitmap(viewer.Width, viewer.Height))
			{
				viewer.DrawToBitmap(bitmap, new Rectangle(Point.Empty, viewer.Size));
				var colours = new Color[grid.Length];
				for (int i = 0; i < grid.Length; i++) colours[i] = Color.FromArgb(bitmap.GetPixel(grid[i].X - 3, grid[i].Y).ToArgb());
				return colours;
			}
		}

		static readonly Point AF3 = new Point(122, 81), F7 = new Point(74, 132), F3 = new Point(155, 126), FC5 = new Point(104, 163), T7 = new Point(56, 206), DRL = new Point(310, 251);

		static void OnForm(System.Action<Viewer> test)
		{
			using (var form = new Form { ClientSize = new Size(384, 384) })
			{
				var viewer = new Viewer { Size = new Size(384, 384) };
				form.Controls.Add(viewer);
				form.Show();
				test(viewer);
			}
		}

		[Fact]
		public void UpdateEmoStateColoursEachDotByItsContactQuality()
		{
			OnForm(viewer =>
			{
				// AF3 to T7 are channels 0 to 4 and get GOOD, FAIR, POOR, NO_SIGNAL and 9, while
				// DRL, channel 15, gets the GOOD fill. The colours are expected in that order,
				// with the out-of-range 9 drawn as (255, 0, 0).
				viewer.UpdateEmoState(Reading(EdkDll.EE_SignalStrength_t.GOOD_SIGNAL, CQ.EEG_CQ_GOOD, CQ.EEG_CQ_GOOD, CQ.EEG_CQ_FAIR, CQ.EEG_CQ_POOR, CQ.EEG_CQ_NO_SIGNAL, (CQ)9));
				Assert.Equal(new[] { Color.FromArgb(0, 255, 0), Color.FromArgb(255, 255, 0), Color.FromArgb(255, 140, 0), Color.FromArgb(0, 0, 0), Color.FromArgb(255, 0, 0), Color.FromArgb(0, 255, 0) },
					Dots(viewer, AF3, F7, F3, FC5, T7, DRL));
			});
		}

		[Fact]
		public void LostWirelessSignalBlackensEveryDotAndReadsAFreshState()
		{
			OnForm(viewer =>
			{
				viewer.UpdateEmoState(Reading(EdkDll.EE_SignalStrength_t.GOOD_SIGNAL, CQ.EEG_CQ_GOOD));
				Assert.Equal(Color.FromArgb(0, 255, 0), Dots(viewer, AF3)[0]);
				viewer.UpdateEmoState(Reading(EdkDll.EE_SignalStrength_t.NO_SIGNAL, CQ.EEG_CQ_GOOD));
				Assert.All(Dots(viewer, AF3, F7, F3, FC5, T7, DRL), colour => Assert.Equal(Color.FromArgb(0, 0, 0), colour));
				// With the wireless signal lost, AF3 reads EEG_CQ_NO_SIGNAL even though the
				// reading gave it EEG_CQ_GOOD.
				Assert.Equal(CQ.EEG_CQ_NO_SIGNAL, viewer.GetContactQuality(Channel.EE_CHAN_AF3));
			});
		}

		[Fact]
		public void GetContactQualityGivesTheCurrentStatesValue()
		{
			OnForm(viewer =>
			{
				viewer.UpdateEmoState(Reading(EdkDll.EE_SignalStrength_t.GOOD_SIGNAL, CQ.EEG_CQ_FAIR, CQ.EEG_CQ_POOR));
				Assert.Equal(CQ.EEG_CQ_POOR, viewer.GetContactQuality(Channel.EE_CHAN_AF3));
				// DRL is channel 15, past the single value given, so it has the fill value.
				Assert.Equal(CQ.EEG_CQ_FAIR, viewer.GetContactQuality(Channel.EE_CHAN_DRL));
			});
		}
	}
}
