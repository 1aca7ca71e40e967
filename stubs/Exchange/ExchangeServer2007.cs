// Stand-in for AdminLibrary.ExchangeServer2007, over the folder of ExchangeFolder.cs.
using System.Collections;

namespace AdminLibrary
{
    public class ExchangeServer2007
    {
        /// <summary>1 when the server has an Information Store, else 0.</summary>
        public int IsExchange()
        {
            return new ExchangeServer().IsExchange();
        }

        /// <summary>The storage groups and databases, in the layout of ExchangeServer.FillExchangeview.</summary>
        public void FillExchangeTreefor2007(ref string server, ref Hashtable data)
        {
            ExchangeServer.FillStorageGroups(ref server, ref data);
        }
    }
}
