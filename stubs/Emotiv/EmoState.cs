// A plain stand-in for the headset SDK (namespace Emotiv), which talks to a headset that can't be
// had here. It holds only what ContactQualityViewer uses: the three enums and an EmoState that is
// one reading from the headset.
namespace Emotiv
{
	public class EdkDll
	{
		public enum EE_InputChannels_t
		{
			EE_CHAN_AF3, EE_CHAN_F7, EE_CHAN_F3, EE_CHAN_FC5, EE_CHAN_T7, EE_CHAN_P7, EE_CHAN_O1, EE_CHAN_O2,
			EE_CHAN_P8, EE_CHAN_T8, EE_CHAN_FC6, EE_CHAN_F4, EE_CHAN_F8, EE_CHAN_AF4, EE_CHAN_CMS, EE_CHAN_DRL
		}

		public enum EE_EEG_ContactQuality_t
		{
			EEG_CQ_NO_SIGNAL, EEG_CQ_POOR, EEG_CQ_FAIR, EEG_CQ_GOOD
		}

		public enum EE_SignalStrength_t
		{
			NO_SIGNAL, GOOD_SIGNAL
		}
	}

	public class EmoState
	{
		EdkDll.EE_SignalStrength_t _wirelessSignal;
		EdkDll.EE_EEG_ContactQuality_t[] _contactQuality;

		/// <summary>
		/// A headset that is not there: no signal anywhere.
		/// </summary>
		public EmoState() : this(EdkDll.EE_SignalStrength_t.NO_SIGNAL, new EdkDll.EE_EEG_ContactQuality_t[16])
		{
		}

		/// <summary>
		/// One reading: the wireless status and each channel's contact quality, by channel number.
		/// </summary>
		public EmoState(EdkDll.EE_SignalStrength_t wirelessSignal, params EdkDll.EE_EEG_ContactQuality_t[] contactQuality)
		{
			_wirelessSignal = wirelessSignal;
			_contactQuality = contactQuality;
		}

		public EdkDll.EE_SignalStrength_t GetWirelessSignalStatus()
		{
			return _wirelessSignal;
		}

		public EdkDll.EE_EEG_ContactQuality_t GetContactQuality(int channel)
		{
			return _contactQuality[channel];
		}
	}
}
