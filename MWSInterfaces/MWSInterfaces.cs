/*
 * Defines the contract between a host and its plugins: a static logging relay, two argument
 * carriers for session events and setting lookups, and an interface through which a plugin reports
 * its names, IDs and images and capability flags. The interface also takes configuration,
 * initialization and session events, and returns output values for a given session time.
 */
using System;
using System.Drawing;

namespace MWSInterfaces
{
	public class PluginLogging
	{
		public delegate void WriteToLogHandler(string LogMessage, Color LineColor);
		/// <summary>
		/// Static, so every caller shares one subscriber list.
		/// </summary>
		public static event WriteToLogHandler IncomingLogMessage;
		public static void WriteToLog(string LogMessage, Color LineColor)
		{
			// With no subscriber attached, the message is dropped without error.
			if (IncomingLogMessage != null)
			{
				IncomingLogMessage(LogMessage, LineColor);
			}
		}
	}
	public class SessionEventArgs : EventArgs
	{
		public double Value;
		public int EventNumber;
		public object MiscData;
		/// <summary>
		/// The parameters come in a different order from the field declarations: number, then
		/// value, then extra data.
		/// </summary>
		public SessionEventArgs(int EventNumber, double Value, object MiscData)
		{
			this.EventNumber = EventNumber;
			this.Value = Value;
			this.MiscData = MiscData;
		}
	}
	public class SettingArgs
	{
		public int SettingNumber;
		public object MiscData;
		public SettingArgs(int SettingNumber, object MiscData)
		{
			this.SettingNumber = SettingNumber;
			this.MiscData = MiscData;
		}
	}
	public interface IMWSPlugin
	{
		string PluginName { get; }
		string PluginDescription { get; }
		string CategoryName { get; }
		string PluginID { get; }
		bool SupportsBulkGenerationOfValues { get; }
		string[] GetOutputVariableNames();
		string[] GetOutputVariableIDs();
		Icon GetIcon();
		System.Drawing.Image GetImage();
		Image GetCategoryImage();
		bool SupportsConfigurationWindow { get; }
		string OpenConfigurationWindow(string ConfigurationData);
		bool SupportsReceivingInputVariables { get; }
		bool SupportsActions { get; }
		object GetSetting(SettingArgs args);
		void Initialize(string SessionName, string SessionPath, double SessionLength, string ConfigurationData);
		object SessionEventReceived(SessionEventArgs e);
		double[] GetOutput(double SessionTime, string[] VariableTypes, string[] VariableNames, double[] VariableValues);
	}
}
