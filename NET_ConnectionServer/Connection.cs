/*
 * Hooks this connection's five handlers onto the matching events of m_cc; each call adds them once
 * more.
 */
namespace NET_ConnectionServer
{
	public partial class Connection
	{
		internal void SetUpEventHandlers()
		{
			m_cc.OnSignal += m_cc_OnSignal;
			m_cc.OnThreshold1 += m_cc_OnThreshold1;
			m_cc.OnThreshold2 += m_cc_OnThreshold2;
			m_cc.OnScaleMin += m_cc_OnScaleMin;
			m_cc.OnScaleMax += m_cc_OnScaleMax;
		}
	};
}
