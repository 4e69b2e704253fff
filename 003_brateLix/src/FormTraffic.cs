// SCAFFOLD: to be written for real.
using System;
namespace brateLix
{
    class FormTraffic
    {
        public static void ShowBox() { throw new NotImplementedException(); }
    }
}
