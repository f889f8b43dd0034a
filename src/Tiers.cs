/*
 * A price table. DolarEuro keeps a dollar and a euro amount and formats each with two decimals,
 * and Tiers.fromIOS maps integer tier numbers to these pairs.
 */
using UnityEngine;
using System.Collections.Generic;

public class DolarEuro
{
	public double euro_d;
	public double dolar_d;
	
	public DolarEuro(double _dolar, double _euro)
	{
		dolar_d = _dolar;
		euro_d = _euro;
	}
	
	/// <summary>
	/// 0.99 formats as "$0.99". F2 follows the current culture, so the decimal separator may be a
	/// comma.
	/// </summary>
	public string dolar
	{
		get
		{
			return "$" +  dolar_d.ToString("F2");
		}
	}
	
	public string euro
	{
		get
		{
			return euro_d.ToString("F2") + "€";
		}
	}
}

public class Tiers  {
	
	/// <summary>
	/// The keys are not contiguous, so indexing a missing tier such as 11 throws
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<int,DolarEuro> fromIOS = new Dictionary<int,DolarEuro>{
        {1, new DolarEuro(0.99,0.79) },
        {2, new DolarEuro(1.99,1.59) },
        {3, new DolarEuro(2.99,2.39) },
        {4, new DolarEuro(3.99,2.99) },
        {5, new DolarEuro(4.99,3.99) },
        {6, new DolarEuro(5.99,4.99)  },
        {7, new DolarEuro(6.99,5.49) },
        {8, new DolarEuro(7.99,5.99) },
        {9, new DolarEuro(8.99,6.99) },
        {10, new DolarEuro(9.99,7.99) },
        {12, new DolarEuro(11.99,9.99) },
        {14, new DolarEuro(13.99,9.99) },
        {13, new DolarEuro(12.99,10.49)  },
        {18, new DolarEuro(17.99,14.49) },
        {20, new DolarEuro(19.99,15.99) },
        {22, new DolarEuro(21.99,17.99) },
        {29, new DolarEuro(28.99,22.99) },
        {52, new DolarEuro(59.99,44.99) },
        {48, new DolarEuro(47.99,37.99) },
        {59, new DolarEuro(94.99,74.99) },
        {60, new DolarEuro(99.99,79.99) }
   	};
}
