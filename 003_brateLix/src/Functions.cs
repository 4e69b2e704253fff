/*
 * Writes non-null messages to the Trace listeners and returns this tool's fixed version name and
 * number.
 */
using System;
using System.Diagnostics;

namespace brateLix
{
    class Functions
    {

        public void log(String value){
            if(value!=null){
                // Set on every call, so each message is flushed straight to the listeners.
                Trace.AutoFlush = true;
                Trace.WriteLine(value);
            }
        }

        public String getCurrentVersionName(){
            return "2.4.0";
        }

        public int getCurrentVersionCode()
        {
            return 25;
        }
    }
}
