// Stand-in for the anti-addiction (real-name) SDK: verification fails (1015) unless a test's own
// call sets AnswerCode.
using System;

namespace Assets
{
    public class AntiAddictionManager
    {
        public int AnswerCode = 1015;

        public void OpenRealName(Action<int, string> callback)
        {
            callback(AnswerCode, CallbackCodeToString(AnswerCode));
        }

        public static string CallbackCodeToString(int code)
        {
            switch (code)
            {
                case 0:
                    return "verified";
                case 1010:
                    return "verified before";
                case 1015:
                    return "verification failed";
                default:
                    return "unknown code " + code;
            }
        }
    }
}
