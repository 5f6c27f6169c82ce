namespace Core
{
	public class Commission
	{
		/// <summary>
		/// Calculates the predefined via buy set/sell orders.
		/// </summary>
		/// <param name="amt">value</param>
		/// <returns>Market Commission</returns>
		public static float MarketCommission(float amt)
		{
			float marketCommission = 0;

			return marketCommission;
		}

		public static float BrokerCommission(float amt)
		{
			float brokerCommission = 0;

			// Commission is 0.5% from 10000 upward and a flat 50 below, e.g. 20000 gives 100 while
			// 9999 gives 50.
			if (amt >= 10000)
			{
				brokerCommission = amt * 0.005F; // %0.5
			}
			else
			{
				brokerCommission = 50;
			}
			
            return brokerCommission;
		}
	}
}
