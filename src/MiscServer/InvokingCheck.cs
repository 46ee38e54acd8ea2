/*
 * Limits repeated calls. Check turns a method and its arguments into a text key and returns true
 * only when more than InvalidAccessDuration (1) second has passed since the last Check with that
 * key. The stored time is overwritten on every call, so the window restarts even when a call is
 * refused. Times live in a static LACounter, which Clear recycles on a timer that re-registers
 * itself.
 */
using System;
using System.Reflection;
using System.Text;

namespace MiscServer
{
    static class InvokingCheck
    {
        static InvokingCheck()
        {
            cache = new LACounter();
            ServerUtility.SortedParamTimer.GetInstance().AddTimer(Clear, 60 * 1000);
        }

        static void Clear(int timerId, long startTick, long curTick, object param)
        {
            cache.Recycle();

            ServerUtility.SortedParamTimer.GetInstance().AddTimer(Clear, 60 * 1000);
        }
        private const int InvalidAccessDuration = 1;
        private static LACounter cache;
        public static bool Check(MethodInfo method, params object[] args)
        {

            StringBuilder buffer = new StringBuilder();

            // Key example: method Buy with arguments 5 and 7 gives "Buy(5,7)". Arguments go in as
            // text, so different objects with the same text share a key.
            buffer.AppendFormat("{0}(", method.Name);
            for (int i = 0; i < args.Length; i++)
            {

                buffer.Append(args[i]);

                if (i + 1 < args.Length)
                {

                    buffer.Append(",");

                }

            }
            buffer.Append(")");

            string key = buffer.ToString();

            DateTime current = DateTime.Now;

            DateTime last = cache[key];

            cache[key] = current;

            if ((current - last).TotalSeconds > InvalidAccessDuration)
            {
                return true;
            }
            else
                return false;
        }
    }
}
