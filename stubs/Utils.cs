// Stands in for the GeneXus .NET runtime: the collections, the string, number and date helpers,
// the message list, the event log and the Encrypt64/Decrypt64 cipher (AES from .NET).
using GeneXus.Application;
using GeneXus.Data.NTier;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace GeneXus.Utils
{
	public class GxSimpleCollection<T> : List<T>
	{
		/* idx 0 adds at the end, else before the idx-th item. */
		public void Add( T item, int idx )
		{
			if ( idx == 0 )
				Add( item);
			else
				Insert( idx - 1, item);
		}

		public T Item( int idx )
		{
			return this[idx - 1];
		}
	}

	public class GXBaseCollection<T> : GxSimpleCollection<T>
	{
		public GXBaseCollection( IGxContext context, string type, string nameSpace )
		{
		}
	}

	public class msglist : List<string>
	{
		public void addItem( string msg )
		{
			Add( msg);
		}
	}

	public static class StringUtil
	{
		public static string RTrim( string s )
		{
			return (s ?? "").TrimEnd( ' ');
		}

		public static string Upper( string s )
		{
			return (s ?? "").ToUpperInvariant( );
		}

		/* Compares as GeneXus does, trailing blanks aside. */
		public static int StrCmp( string left, string right )
		{
			return string.CompareOrdinal( RTrim( left), RTrim( right));
		}
	}

	public static class NumberUtil
	{
		/* The number a text holds, 0 when it holds none. */
		public static decimal Val( string s, string decimalPoint )
		{
			return decimal.TryParse( (s ?? "").Trim( ).Replace( decimalPoint, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : 0;
		}
	}

	public static class DateTimeUtil
	{
		/* The data store's server is this machine. */
		public static DateTime ServerNow( IGxContext context, IDataStoreProvider dataStore )
		{
			return DateTime.Now;
		}
	}

	public static class GXUtil
	{
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine( source + ": " + e);
		}
	}
}

namespace GeneXus.Web.Security
{
	/* Encrypt64 and Decrypt64: AES with a key of 32 hex digits, the cipher text in Base64. */
	public static class Crypto
	{
		public static string Encrypt64( string value, string key )
		{
			using Aes aes = Aes.Create( );
			aes.Key = Convert.FromHexString( key);
			return Convert.ToBase64String( aes.EncryptEcb( Encoding.UTF8.GetBytes( value), PaddingMode.PKCS7));
		}

		/* "" when the value is empty or does not decrypt with the key. */
		public static string Decrypt64( string value, string key )
		{
			try
			{
				using Aes aes = Aes.Create( );
				aes.Key = Convert.FromHexString( key);
				return Encoding.UTF8.GetString( aes.DecryptEcb( Convert.FromBase64String( value), PaddingMode.PKCS7));
			}
			catch ( Exception e ) when ( e is FormatException || e is CryptographicException )
			{
				return "";
			}
		}
	}
}

/* Named by the generated files' using lines; the procedures use nothing in them. */
namespace GeneXus.Mime { public static class UsingOnly { } }
namespace GeneXus.Search { public static class UsingOnly { } }
namespace GeneXus.Services { public static class UsingOnly { } }
namespace GeneXus.Storage { public static class UsingOnly { } }
