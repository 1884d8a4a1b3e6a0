using System;
using System.Data;

namespace Retail.DataLayer
{
    public class DLBarcodeSlips
    {
        public DataSet FillData()
        {
            throw new NotImplementedException();
        }
    }
}
