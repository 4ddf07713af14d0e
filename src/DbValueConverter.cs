/*
 * Converts database field values to strings or integers, turning DBNull into an empty string or
 * zero.
 */
using System;


internal sealed class DbValueConverter
{
	public DbValueConverter()
	{
		
	}
	
	public static string StaticText = StringResolver.sen(-1292824666);
	
	public static string ToStringOrEmpty(object @as)
	{
		var by = string.Empty;
		if (@as != null && @as != (object)System.DBNull.Value)
		{
			by = @as.ToString();
		}
		return by;
	}
	public static int ToInt32OrZero(object @as)
	{
		var by = 0;
		// Null passes this check, but Convert.ToInt32 still returns 0 for it.
		if (@as != (object)System.DBNull.Value)
		{
			by = Convert.ToInt32(@as);
		}
		return by;
	}
}
