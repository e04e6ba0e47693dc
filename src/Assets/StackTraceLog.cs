/*
 * Captures Unity log messages into an in-memory list while cDefine.Logging is on and draws them in
 * an on-screen debug window. HandleLog keeps the newest 100 entries and opens the window on any
 * error, assert or exception. OnGUI toggles the window when both mouse buttons are held. It shows
 * the latest serious entry with its stack trace above a scrollable list of plain log lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class StackTraceLog : MonoBehaviour
{
    public class Log
    {
        public string Condition { get; set; }
        public string StackTrace { get; set; }
        public LogType Type { get; set; }

        public string convertString()
        {
            return "Condition : " + Condition
                   + "\nStackTrace : " + StackTrace
                   + "\nType : " + Type.ToString()
                   + "\n==============================";
        }
        public string convertStringWithoutStackTrace()
        {
            return "Log : " + Condition;
        }
    }

    private float _switchTime = 0f;
    private bool _enableWindow = false;
    private List<Log> _listLog = new List<Log>();

    /// <summary>
    /// Cap on stored entries; the oldest entry is removed once the list exceeds it.
    /// </summary>
    const int maxLog = 100;

    private Vector2 scrollPosition = Vector2.zero;

    private void OnEnable()
    {
        // The same flag gates subscription, capture and drawing.
        if (cDefine.Logging == true)
        {
            Application.logMessageReceived += HandleLog;
        }
    }

    private void OnDisable()
    {
        if (cDefine.Logging == true)
        {
            Application.logMessageReceived -= HandleLog;
        }
    }

    private void HandleLog(string condition, string stackTrace, LogType type)
    {
        if (cDefine.Logging == true)
        {

            Log log = new Log();

            log.Condition = condition;
            log.StackTrace = stackTrace;

            log.Type = type;

            _listLog.Add(log);

            // Any serious entry reopens the window, even after it was closed by hand.
            if (log.Type == LogType.Assert || log.Type == LogType.Error || log.Type == LogType.Exception)
            {
                _enableWindow = true;
            }

            // Runs after each add, so the list holds at most 100 entries between calls.
            if (_listLog.Count > maxLog)
            {
                _listLog.RemoveAt(0);
            }
        }
    }

    private void OnGUI()
    {
        if (cDefine.Logging == true)
        {

            // Both buttons must stay down, and releasing either resets the timer. The timer also
            // restarts after each toggle, so a long hold toggles again every 2 seconds of
            // accumulated time.
            if(Input.GetMouseButton(0) && Input.GetMouseButton(1))
            {
                _switchTime += Time.deltaTime;
                if(_switchTime > 2.0f)
                {
                    _enableWindow = !_enableWindow;
                    _switchTime = 0.0f;
                }
            }
            else
            {
                _switchTime = 0.0f;
            }                

            if (_enableWindow == true)
            {
                string writePastLog = string.Empty;
                string writeNewLastLog = string.Empty;

                if (_listLog.Count > 0)
                {
                    // Newest-first search; only the most recent serious entry is shown, together
                    // with its stack trace.
                    for (int i = _listLog.Count - 1; i >= 0; --i)
                    {
                        Log log = _listLog[i];

                        if (log.Type == LogType.Assert || log.Type == LogType.Error || log.Type == LogType.Exception)
                        {
                            writeNewLastLog = log.convertString();
                            break;
                        }
                    }

                    int count = 0;
                    int slide = 0;

                    for (int i = _listLog.Count - 1; i >= 0; --i)
                    {
                        // Skips the newest entries of any type according to the scroll offset: y
                        // 130 gives 130/60 ≈ 2.17, so slides 0, 1 and 2 are skipped.
                        if (scrollPosition.y / 60 > slide)
                        {
                            ++slide;
                            continue;
                        }

                        Log log = _listLog[i];

                        // Only LogType.Log lines are listed, so warnings never appear here; the
                        // break comes after count passes 20, which lets 21 lines through.
                        if (log.Type == LogType.Log)
                        {
                            writePastLog += log.convertStringWithoutStackTrace() + "\n";
                            ++count;
                            if (count > 20) break;
                        }
                    }

                }

                GUI.TextArea(new Rect(250, 10, 380, 200), writeNewLastLog);
                GUI.TextArea(new Rect(250, 200, 180, 600), writePastLog);

                // An empty scroll view, 9000 high, used only for its scrollbar, whose y drives the
                // skip above. It is 20 wider than the text area, so the bar sits beside it.
                scrollPosition = GUI.BeginScrollView(new Rect(250, 200, 200, 600), scrollPosition, new Rect(0, 0, 150, 9000));
                GUI.EndScrollView();
                }
        }
    }
}
