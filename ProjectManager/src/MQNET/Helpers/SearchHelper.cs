/*
 * Returns the zero-based index of the first list entry whose text before its first semicolon
 * equals the given string, or -1 if none matches.
 */
using System;
using System.Collections.Generic;

namespace MQNET.Helpers
{
    public class SearchHelper
    {
        public static int MatchedTopic(List<string> srcList, string compareStr)
        {

            int index = 0;
            int foundPos = -1;
            foreach (var item in srcList)
            {
                var splitArr = item.Split(';');
                // An entry without a semicolon is compared whole.
                var deviceName = splitArr[0];
                if (deviceName == compareStr)
                {
                    foundPos = index;
                    break;

                }
                index++;
            }
            return foundPos;

        }
    }
}
