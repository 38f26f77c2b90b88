/*
 * Extracts the inner text of an HTML div from a raw string by counting nested div tags.
 */
using System;
using System.Linq;

namespace WebM
{
    public class htmlHelp
    {
        public static string readDivElement(string startDiv, string data)
        {
            string divElement = "";
            int index = 0;
            int openDivQty = 0;
            int closeDivQty = 0;
            // Split()[1] is the text between the first and second occurrence of startDiv, or up to
            // the end. Scanning stops at the first close tag that outnumbers the opens: for
            // "a<div>b</div>c</div>d", index ends at 20, and dropping six gives "a<div>b</div>c".
            if (data.Contains(startDiv))
            {
                data = data.Split(new string[] { startDiv }, StringSplitOptions.None)[1];

                if (data.Contains("<div"))
                {
                    while (openDivQty >= closeDivQty && data.Contains("<div"))
                    {
                        int nextOpen = data.IndexOf("<div", index);
                        int nextClose = data.IndexOf("</div>", index);
                        if (nextOpen >= 0 && (nextOpen < nextClose || nextClose < 0))
                        {
                            openDivQty++;
                            index = nextOpen + 4;
                            continue;
                        }
                        else if (nextClose >= 0)
                        {
                            closeDivQty++;
                            index = nextClose + 6;
                            continue;
                        }
                        else
                            break;
                    }

                    if (index >= 6)
                        index -= 6;
                    divElement = data.Substring(0, index);
                }
                else
                {
                    // With no nested div, the result is everything up to the first close tag, or
                    // the whole segment when there is none.
                    divElement = data.Split(new string[] { "</div>" }, StringSplitOptions.None)[0];
                }
            }
            return divElement;
        }
    }
}
