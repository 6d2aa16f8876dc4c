/*
 * Holds one mail's fields and orders mails for List.Sort. Lower state comes first, so unread mails
 * (state 0) sort ahead of read ones (state 1). Among read mails, those with hasFuJian set come
 * first.
 */
using System;

public class MailData : IComparable<MailData>
{
    public int id;
    public int gold;
    public string rewards;
    public string title;
    public string content;
    public long sendTime;
    public int state;//0-未读；1-已读
    public bool hasFuJian;

    public int CompareTo(MailData data)
    {
        if(this.state != data.state)
        {
            // Subtracting the states puts state 0 before state 1: 0 - 1 = -1.
            return this.state - data.state;
        }
        else
        {
            // Two unread mails compare equal. List.Sort is unstable, so their order relative to
            // each other is not kept.
            if(this.state == 0)
            {
                return 0;
            }
            else
            {
                if(this.hasFuJian ^ data.hasFuJian)
                {
                    if(this.hasFuJian == true)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 0;
                }
                
            }
        }
    }
}
