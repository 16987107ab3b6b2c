/*
 * Record of one staff transfer for list display. AddTransfer overwrites every field, so each
 * instance holds only the last transfer given to it.
 */
using System;
using System.Linq;

public class StaffTransferHistory : IListData
{
    public Staff staff;
    public DateTime timeStamp;
    public Club from;
    public Club to;
    public int term;

    public void AddTransfer(Staff transferStaff, DateTime transferDate, Club transferFrom, Club transferTo, int transferTerm)
    {
        staff = transferStaff;
        timeStamp = transferDate;
        from = transferFrom;
        to = transferTo;
        term = transferTerm;
    }
}
