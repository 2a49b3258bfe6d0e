using System.Diagnostics;

namespace com.drarono.util {
  /// <summary>
  /// EventLog utility functions 
  /// </summary>
  public class EventLogUtil {
    /// <summary> 
    /// event log to add 
    /// </summary> 
    /// <param name="message">event log message from app</param> 
    /// <param name="source">event log that  source name(subkey name)</param> 
    /// <param name="machinename">event log that machine name</param> 
    /// <param name="log">log name</param> 
    /// <param name="eventLogEntryType">event log entry type</param> 
    public static void AddEvent(string message, string source, string machinename, string log, EventLogEntryType eventLogEntryType) {
      EventLog eventLog = new EventLog();
      eventLog.Source = source;
      eventLog.MachineName = machinename;
      eventLog.Log = log;
      //if source not exist and then create source
      if (!EventLog.SourceExists(eventLog.Source, eventLog.MachineName)) {
        // If the source exists already, it stays tied to the log it was first registered with,
        // whatever log is set here.
        EventLog.CreateEventSource(eventLog.Source, eventLog.Log, eventLog.MachineName);
      }
      eventLog.WriteEntry(message, eventLogEntryType);
    }
    /// <summary> 
    /// event log to add 
    /// </summary> 
    /// <param name="message">event log message from app</param> 
    /// <param name="eventLogEntryType">event log entry type</param> 
    public static void AddEvent(string message, EventLogEntryType eventLogEntryType) {
      // Uses a fixed source name, and WriteEntry registers that source in the Application log on
      // first use if it is not there yet.
      EventLog.WriteEntry("DraroNo.NetFramework", message, eventLogEntryType);
    }
    /// <summary> 
    /// event log to delete
    /// </summary> 
    /// <param name="source">event log that  source name(subkey name)</param> 
    public static void DelEvent(string source) {
      //if source exist and then delete event source and log
      if (EventLog.SourceExists(source)) {
        string eventLogName;
        // The machine "." is the local computer ("" is rejected as a machine name); the log name
        // must be read before the source is deleted.
        eventLogName = EventLog.LogNameFromSourceName(source, ".");
        EventLog.DeleteEventSource(source);
        // Deletes the whole log the source wrote to, with every entry in it, including entries
        // from other sources, unless it is one of the shared system logs.
        if (!string.Equals(eventLogName, "Application", System.StringComparison.OrdinalIgnoreCase)
            && !string.Equals(eventLogName, "System", System.StringComparison.OrdinalIgnoreCase)
            && !string.Equals(eventLogName, "Security", System.StringComparison.OrdinalIgnoreCase)) {
          EventLog.Delete(eventLogName);
        }
      }
    }
    /// <summary> 
    /// event log to get
    /// </summary>  
    /// <returns>event logs</returns> 
    public static EventLog[] GetEvents() {
      return EventLog.GetEventLogs();
    }
    /// <summary> 
    /// event log to get
    /// </summary> 
    /// <param name="machinename">event log that machine name</param> 
    /// <returns>event logs</returns> 
    public static EventLog[] GetEvents(string machinename) {
      return EventLog.GetEventLogs(machinename);
    }
  }
}
