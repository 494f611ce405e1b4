// 替身：代替 SQL Server。这里是 TDS 7.4 的读写：请求的解析、包的切分、令牌与数据类型的编码（依 MS-TDS 文档）。
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn {
	/// <summary>
	/// 读一条客户端消息的内容（已去掉包头并拼接好）
	/// </summary>
	class TdsReader {
		readonly byte[] d;
		public int Pos;

		public TdsReader ( byte[] data ) {
			d = data;
		}
		public bool More {
			get { return Pos < d.Length; }
		}
		public int Remaining {
			get { return d.Length - Pos; }
		}
		public byte U8 () {
			Need ( 1 );
			return d[Pos++];
		}
		public int U16 () {
			Need ( 2 );
			Pos += 2;
			return d[Pos - 2] | ( d[Pos - 1] << 8 );
		}
		public uint U32 () {
			Need ( 4 );
			Pos += 4;
			return BitConverter.ToUInt32 ( d , Pos - 4 );
		}
		public ulong U64 () {
			Need ( 8 );
			Pos += 8;
			return BitConverter.ToUInt64 ( d , Pos - 8 );
		}
		public byte[] Bytes ( int n ) {
			Need ( n );
			byte[] b = new byte[n];
			Buffer.BlockCopy ( d , Pos , b , 0 , n );
			Pos += n;
			return b;
		}
		public string Chars ( int n ) {
			return Encoding.Unicode.GetString ( Bytes ( n * 2 ) );
		}
		public string BVarChar () {
			return Chars ( U8 () );
		}
		/// 分块传送的长值（PLP）：总长、若干块、长度为 0 的块结束
		public byte[] Plp () {
			ulong total = U64 ();
			if ( total == ulong.MaxValue )
				return null;
			MemoryStream ms = new MemoryStream ();
			for ( uint n = U32 () ; n != 0 ; n = U32 () )
				ms.Write ( Bytes ( ( int ) n ) );
			return ms.ToArray ();
		}
		/// TDS 7.2 起 SQL 批与 RPC 前面有 ALL_HEADERS（事务描述等），这里用不到，跳过
		public void SkipAllHeaders () {
			if ( Remaining < 4 )
				return;
			// The transaction descriptor in these headers is ignored, so a request is never bound
			// to a client transaction the way SQL Server binds it.
			int total = BitConverter.ToInt32 ( d , Pos );
			if ( total >= 4 && total <= Remaining )
				Pos += total;
		}
		void Need ( int n ) {
			if ( n < 0 || Pos + n > d.Length )
				throw new InvalidDataException ( "TDS 消息不完整" );
		}
	}

	/// <summary>
	/// 攒出一条回应（类型 4：表格结果），按协商的包大小切成包发出
	/// </summary>
	class TdsWriter {
		// 排序规则：LCID 0x0409，忽略大小写、假名、宽度，排序号 52（代码页 1252）；字符一律以 nvarchar 传，不靠它
		public static readonly byte[] Collation = { 0x09 , 0x04 , 0xD0 , 0x00 , 0x34 };
		readonly Stream net;
		readonly int spid;
		MemoryStream buf = new MemoryStream ();
		byte packetId = 1;
		public int PacketSize = 4096;

		public TdsWriter ( Stream net , int spid ) {
			this.net = net;
			this.spid = spid;
		}
		public void U8 ( int v ) {
			buf.WriteByte ( ( byte ) v );
		}
		public void U16 ( int v ) {
			buf.WriteByte ( ( byte ) v );
			buf.WriteByte ( ( byte ) ( v >> 8 ) );
		}
		public void U32 ( uint v ) {
			buf.Write ( BitConverter.GetBytes ( v ) );
		}
		public void U64 ( ulong v ) {
			buf.Write ( BitConverter.GetBytes ( v ) );
		}
		public void Bytes ( byte[] b ) {
			buf.Write ( b );
		}
		public void BVarChar ( string s ) {
			s = s ?? "";
			U8 ( s.Length );
			Bytes ( Encoding.Unicode.GetBytes ( s ) );
		}
		public void UsVarChar ( string s ) {
			s = s ?? "";
			U16 ( s.Length );
			Bytes ( Encoding.Unicode.GetBytes ( s ) );
		}

		/// 发出攒下的内容：满包先发；eom 时连同最后不满的一包（带结束标志）一起发
		public void Flush ( bool eom ) {
			byte[] data = buf.ToArray ();
			int max = PacketSize - 8 , off = 0;
			while ( data.Length - off > max || eom ) {
				int n = Math.Min ( max , data.Length - off );
				bool last = eom && off + n == data.Length;
				byte[] p = new byte[n + 8];
				p[0] = 4;
				p[1] = ( byte ) ( last ? 1 : 0 );
				p[2] = ( byte ) ( ( n + 8 ) >> 8 );
				p[3] = ( byte ) ( n + 8 );
				p[4] = ( byte ) ( spid >> 8 );
				p[5] = ( byte ) spid;
				p[6] = packetId++;
				Buffer.BlockCopy ( data , off , p , 8 , n );
				net.Write ( p , 0 , p.Length );
				off += n;
				if ( last )
					break;
			}
			buf = new MemoryStream ();
			buf.Write ( data , off , data.Length - off );
			if ( eom )
				net.Flush ();
		}
		/// 攒得够多时先发出满包，免得大结果集全压在内存里
		public void FlushIfLarge () {
			if ( buf.Length > PacketSize * 8 )
				Flush ( false );
		}

		// ---- 令牌 ----

		/// DONE(0xFD)、DONEPROC(0xFE)、DONEINPROC(0xFF)；状态位 1 还有后续，2 出错，0x10 计数有效，0x20 回应取消
		public void Done ( int token , int status , int curCmd , long count ) {
			U8 ( token );
			U16 ( status );
			U16 ( curCmd );
			U64 ( ( ulong ) count );
		}
		public void Error ( int number , string message , int cls ) {
			message = message ?? "";
			// State is always 1, server and procedure names are empty, and the line number is 1.
			// SQL Server fills in the real values.
			U8 ( 0xAA );
			U16 ( 4 + 1 + 1 + 2 + message.Length * 2 + 1 + 1 + 4 );
			U32 ( ( uint ) number );
			U8 ( 1 );	// state
			U8 ( cls );
			UsVarChar ( message );
			BVarChar ( "" );	// 服务器名
			BVarChar ( "" );	// 过程名
			U32 ( 1 );	// 行号
		}
		public void EnvChange ( int type , string newValue , string oldValue ) {
			U8 ( 0xE3 );
			U16 ( 1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2 );
			U8 ( type );
			BVarChar ( newValue );
			BVarChar ( oldValue );
		}
		/// <summary>
		/// The same fixed collation is reported on every login, where SQL Server reports the
		/// collation of the database.
		/// </summary>
		public void EnvChangeCollation () {
			U8 ( 0xE3 );
			U16 ( 1 + 1 + Collation.Length + 1 );
			U8 ( 7 );
			U8 ( Collation.Length );
			Bytes ( Collation );
			U8 ( 0 );
		}
		/// <summary>
		/// TDS 7.4 and server version 11.0.2100 are acknowledged whatever version the client
		/// requested. SQL Server answers with the highest version that both sides support.
		/// </summary>
		public void LoginAck () {
			const string name = "Microsoft SQL Server";
			U8 ( 0xAD );
			U16 ( 1 + 4 + 1 + name.Length * 2 + 4 );
			U8 ( 1 );	// 接口：T-SQL
			Bytes ( new byte[] { 0x74 , 0x00 , 0x00 , 0x04 } );	// TDS 7.4
			BVarChar ( name );
			Bytes ( new byte[] { 11 , 0 , 0x08 , 0x34 } );	// 版本 11.0.2100
		}
		public void ReturnStatus ( int value ) {
			U8 ( 0x79 );
			U32 ( ( uint ) value );
		}
		public void ColMetaData ( TdsType[] types , string[] names ) {
			U8 ( 0x81 );
			U16 ( types.Length );
			for ( int i = 0 ; i < types.Length ; i++ ) {
				U32 ( 0 );	// UserType
				// Every column is marked nullable and updatable whatever its definition. SQL
				// Server reports each column's own nullability.
				U16 ( 0x0009 );	// 可为空，可更新
				types[i].WriteInfo ( this );
				BVarChar ( names[i] );
			}
		}
		public void Row ( TdsType[] types , object[] values ) {
			long mark = buf.Length;
			try {
				U8 ( 0xD1 );
				for ( int i = 0 ; i < types.Length ; i++ )
					types[i].WriteValue ( this , values[i] );
			} catch {
				buf.SetLength ( mark );	// 写了一半的行不能留下，否则后面的 ERROR 令牌读不出来
				throw;
			}
		}
		public void ReturnValue ( int ordinal , string name , TdsType type , object value ) {
			U8 ( 0xAC );
			U16 ( ordinal );
			BVarChar ( name );
			U8 ( 1 );	// 输出参数
			U32 ( 0 );
			U16 ( 0x0009 );
			type.WriteInfo ( this );
			type.WriteValue ( this , value );
		}
	}

	/// <summary>
	/// 一个 TDS 数据类型（TYPE_INFO）：读客户端参数、写结果列与输出参数。
	/// 定长类型读入后一律换成可空的变体（INTN、BITN、FLTN…），写出时只用可空变体。
	/// </summary>
	class TdsType {
		public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, MoneyN = 0x6E, DateTimeN = 0x6F, DecimalN = 0x6A, NumericN = 0x6C,
			Guid = 0x24, Date = 0x28, Time = 0x29, DateTime2 = 0x2A, DateTimeOffset = 0x2B,
			VarBinary = 0xA5, VarChar = 0xA7, Binary = 0xAD, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF,
			Image = 0x22, Text = 0x23, NText = 0x63;
		public byte Code;
		public int Len;	// 可空定长类型的字节数，或变长类型的最大字节数（0xFFFF 为 max，按 PLP 传）
		public byte Prec, Scale;
		int fixedLen = -1;	// 读参数时：原为定长类型，值前没有长度
		static readonly DateTime Base1900 = new DateTime ( 1900 , 1 , 1 );
		static Encoding ansi;

		public TdsType ( byte code , int len ) {
			Code = code;
			Len = len;
		}
		static Encoding Ansi {
			get { return ansi ??= Encoding.GetEncoding ( 1252 ); }
		}
		bool IsUShortLen {
			get { return Code == VarBinary || Code == VarChar || Code == Binary || Code == Char || Code == NVarChar || Code == NChar; }
		}
		bool IsLongLen {
			get { return Code == Image || Code == Text || Code == NText; }
		}
		bool HasCollation {
			get { return Code == VarChar || Code == Char || Code == NVarChar || Code == NChar || Code == Text || Code == NText; }
		}
		bool IsPlp {
			get { return IsUShortLen && Len == 0xFFFF; }
		}

		public static TdsType Read ( TdsReader r ) {
			byte code = r.U8 ();
			switch ( code ) {
				case 0x1F: return Fixed ( 0x1F , 0 , 0 );	// NULL
				case 0x30: return Fixed ( IntN , 1 , 1 );
				case 0x34: return Fixed ( IntN , 2 , 2 );
				case 0x38: return Fixed ( IntN , 4 , 4 );
				case 0x7F: return Fixed ( IntN , 8 , 8 );
				case 0x32: return Fixed ( BitN , 1 , 1 );
				case 0x3B: return Fixed ( FltN , 4 , 4 );
				case 0x3E: return Fixed ( FltN , 8 , 8 );
				case 0x7A: return Fixed ( MoneyN , 4 , 4 );
				case 0x3C: return Fixed ( MoneyN , 8 , 8 );
				case 0x3A: return Fixed ( DateTimeN , 4 , 4 );
				case 0x3D: return Fixed ( DateTimeN , 8 , 8 );
			}
			TdsType t = new TdsType ( code , 0 );
			if ( code == Date ) {
			} else if ( code == Time || code == DateTime2 || code == DateTimeOffset ) {
				t.Scale = r.U8 ();
			} else if ( t.IsUShortLen ) {
				t.Len = r.U16 ();
			} else if ( t.IsLongLen ) {
				t.Len = ( int ) r.U32 ();
			} else if ( code == IntN || code == BitN || code == FltN || code == MoneyN || code == DateTimeN || code == Guid || code == DecimalN || code == NumericN ) {
				t.Len = r.U8 ();
				if ( code == DecimalN || code == NumericN ) {
					t.Prec = r.U8 ();
					t.Scale = r.U8 ();
				}
			} else {
				throw new NotSupportedException ( "不支持的参数类型 0x" + code.ToString ( "X2" ) );
			}
			if ( t.HasCollation )
				r.Bytes ( 5 );
			return t;
		}
		static TdsType Fixed ( byte code , int len , int fixedLen ) {
			TdsType t = new TdsType ( code , len );
			t.fixedLen = fixedLen;
			return t;
		}

		/// 输出参数按客户端声明的类型回送；text/ntext/image 与 NULL 型换成等价的 max 或 nvarchar 类型
		public TdsType ForOutput () {
			if ( Code == Image ) return new TdsType ( VarBinary , 0xFFFF );
			if ( Code == Text || Code == NText || Code == 0x1F ) return new TdsType ( NVarChar , 0xFFFF );
			return this;
		}

		/// MariaDB 结果列的类型换成 TDS 类型
		public static TdsType ForColumn ( Type type , int size , int precision , int scale ) {
			if ( type == typeof ( bool ) ) return new TdsType ( BitN , 1 );
			if ( type == typeof ( byte ) ) return new TdsType ( IntN , 1 );
			if ( type == typeof ( sbyte ) || type == typeof ( short ) ) return new TdsType ( IntN , 2 );
			if ( type == typeof ( ushort ) || type == typeof ( int ) ) return new TdsType ( IntN , 4 );
			if ( type == typeof ( uint ) || type == typeof ( long ) ) return new TdsType ( IntN , 8 );
			if ( type == typeof ( float ) ) return new TdsType ( FltN , 4 );
			if ( type == typeof ( double ) ) return new TdsType ( FltN , 8 );
			// Every DateTime column, date-only ones included, goes out as 8-byte datetime, so its
			// time is rounded to 1/300 second. SQL Server would send date and datetime2 columns in
			// their own types.
			if ( type == typeof ( DateTime ) ) return new TdsType ( DateTimeN , 8 );
			if ( type == typeof ( TimeSpan ) ) return new TdsType ( Time , 5 ) { Scale = 7 };
			if ( type == typeof ( System.Guid ) ) return new TdsType ( Guid , 16 );
			if ( type == typeof ( byte[] ) ) return new TdsType ( VarBinary , size > 0 && size <= 8000 ? 8000 : 0xFFFF );
			if ( type == typeof ( decimal ) || type == typeof ( ulong ) ) {
				int p = type == typeof ( ulong ) ? 20 : Math.Clamp ( precision , 1 , 38 );
				int s = type == typeof ( ulong ) ? 0 : Math.Clamp ( scale , 0 , p );
				return new TdsType ( DecimalN , p <= 9 ? 5 : p <= 19 ? 9 : p <= 28 ? 13 : 17 ) { Prec = ( byte ) p , Scale = ( byte ) s };
			}
			// 字符串及其余一切：nvarchar，长的用 nvarchar(max)
			return new TdsType ( NVarChar , size > 0 && size <= 2000 ? 8000 : 0xFFFF );
		}

		public void WriteInfo ( TdsWriter w ) {
			w.U8 ( Code );
			if ( Code == Date ) {
			} else if ( Code == Time || Code == DateTime2 || Code == DateTimeOffset ) {
				w.U8 ( Scale );
			} else if ( IsUShortLen ) {
				w.U16 ( Len );
				if ( HasCollation )
					w.Bytes ( TdsWriter.Collation );
			} else {
				w.U8 ( Len );
				if ( Code == DecimalN || Code == NumericN ) {
					w.U8 ( Prec );
					w.U8 ( Scale );
				}
			}
		}

		public object ReadValue ( TdsReader r ) {
			byte[] b;
			if ( IsPlp )
				b = r.Plp ();
			else if ( IsLongLen ) {
				uint n = r.U32 ();
				b = n == uint.MaxValue ? null : r.Bytes ( ( int ) n );
			} else if ( IsUShortLen ) {
				int n = r.U16 ();
				b = n == 0xFFFF ? null : r.Bytes ( n );
			} else if ( fixedLen >= 0 )
				b = fixedLen == 0 ? null : r.Bytes ( fixedLen );
			else {
				int n = r.U8 ();
				b = n == 0 ? null : r.Bytes ( n );
			}
			return b == null ? null : Decode ( b );
		}

		object Decode ( byte[] b ) {
			switch ( Code ) {
				case NVarChar: case NChar: case NText:
					return Encoding.Unicode.GetString ( b );
				case VarChar: case Char: case Text:
					return Ansi.GetString ( b );
				case VarBinary: case Binary: case Image:
					return b;
				case IntN:
					return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16 ( b ) : b.Length == 4 ? BitConverter.ToInt32 ( b ) : ( object ) BitConverter.ToInt64 ( b );
				case BitN:
					return b[0] != 0;
				case FltN:
					return b.Length == 4 ? BitConverter.ToSingle ( b ) : ( object ) BitConverter.ToDouble ( b );
				case MoneyN:
					return ( b.Length == 4 ? BitConverter.ToInt32 ( b ) : ( ( long ) BitConverter.ToInt32 ( b ) << 32 ) | BitConverter.ToUInt32 ( b , 4 ) ) / 10000m;
				case DateTimeN:
					if ( b.Length == 4 )
						return Base1900.AddDays ( BitConverter.ToUInt16 ( b ) ).AddMinutes ( BitConverter.ToUInt16 ( b , 2 ) );
					return Base1900.AddDays ( BitConverter.ToInt32 ( b ) ).AddTicks ( ( long ) Math.Round ( BitConverter.ToUInt32 ( b , 4 ) * 10000000.0 / 300 ) );
				case DecimalN: case NumericN:
					BigInteger m = new BigInteger ( b.AsSpan ( 1 ) , true );
					decimal v = ( decimal ) m / ( decimal ) BigInteger.Pow ( 10 , Scale );
					return b[0] == 0 ? -v : v;
				case Guid:
					return new System.Guid ( b ).ToString ();
				case Date:
					return DateTime.MinValue.AddDays ( Int ( b , 0 , 3 ) );
				case Time:
					return new TimeSpan ( Int ( b , 0 , b.Length ) * Pow10 ( 7 - Scale ) );
				case DateTime2:
					return DateTime.MinValue.AddDays ( Int ( b , b.Length - 3 , 3 ) ).AddTicks ( Int ( b , 0 , b.Length - 3 ) * Pow10 ( 7 - Scale ) );
				case DateTimeOffset:
					DateTime utc = DateTime.MinValue.AddDays ( Int ( b , b.Length - 5 , 3 ) ).AddTicks ( Int ( b , 0 , b.Length - 5 ) * Pow10 ( 7 - Scale ) );
					// The offset is added and then dropped, so the parameter reaches MariaDB as a
					// plain local DateTime. SQL Server keeps datetimeoffset values together with
					// their offset.
					return utc.AddMinutes ( BitConverter.ToInt16 ( b , b.Length - 2 ) );
			}
			throw new NotSupportedException ( "不支持的类型 0x" + Code.ToString ( "X2" ) );
		}
		static long Int ( byte[] b , int off , int n ) {
			long v = 0;
			for ( int i = n - 1 ; i >= 0 ; i-- )
				v = ( v << 8 ) | b[off + i];
			return v;
		}
		static long Pow10 ( int n ) {
			long v = 1;
			while ( n-- > 0 )
				v *= 10;
			return v;
		}
		static byte[] Le ( long v , int n ) {
			byte[] b = new byte[n];
			for ( int i = 0 ; i < n ; i++ , v >>= 8 )
				b[i] = ( byte ) v;
			return b;
		}

		/// 写一个值：可空定长类型前加一字节长度，变长类型前加两字节长度，max 类型分块（PLP）
		public void WriteValue ( TdsWriter w , object value ) {
			byte[] b = value == null || value is DBNull ? null : Encode ( value );
			if ( IsPlp ) {
				if ( b == null ) {
					w.U64 ( ulong.MaxValue );
					return;
				}
				w.U64 ( ( ulong ) b.Length );
				if ( b.Length > 0 ) {
					w.U32 ( ( uint ) b.Length );
					w.Bytes ( b );
				}
				w.U32 ( 0 );
			} else if ( IsUShortLen ) {
				if ( b != null && b.Length > Len )
					Array.Resize ( ref b , Len );
				w.U16 ( b == null ? 0xFFFF : b.Length );
				if ( b != null )
					w.Bytes ( b );
			} else {
				w.U8 ( b == null ? 0 : b.Length );
				if ( b != null )
					w.Bytes ( b );
			}
		}

		byte[] Encode ( object v ) {
			IFormatProvider inv = CultureInfo.InvariantCulture;
			switch ( Code ) {
				case NVarChar: case NChar:
					return Encoding.Unicode.GetBytes ( v is byte[] sb ? Encoding.UTF8.GetString ( sb ) : Convert.ToString ( v , inv ) );
				case VarChar: case Char:
					return Ansi.GetBytes ( v is byte[] ab ? Encoding.UTF8.GetString ( ab ) : Convert.ToString ( v , inv ) );
				case VarBinary: case Binary:
					return v as byte[] ?? Encoding.UTF8.GetBytes ( Convert.ToString ( v , inv ) );
				case IntN:
					return Len == 1 ? new[] { Convert.ToByte ( v , inv ) } : Len == 2 ? BitConverter.GetBytes ( Convert.ToInt16 ( v , inv ) )
						: Len == 4 ? BitConverter.GetBytes ( Convert.ToInt32 ( v , inv ) ) : BitConverter.GetBytes ( Convert.ToInt64 ( v , inv ) );
				case BitN:
					return new[] { ( byte ) ( Convert.ToBoolean ( v , inv ) ? 1 : 0 ) };
				case FltN:
					return Len == 4 ? BitConverter.GetBytes ( Convert.ToSingle ( v , inv ) ) : BitConverter.GetBytes ( Convert.ToDouble ( v , inv ) );
				case MoneyN:
					long money = ( long ) Math.Round ( Convert.ToDecimal ( v , inv ) * 10000m );
					return Len == 4 ? BitConverter.GetBytes ( ( int ) money ) : Concat ( BitConverter.GetBytes ( ( int ) ( money >> 32 ) ) , BitConverter.GetBytes ( ( uint ) money ) );
				case DateTimeN:
					DateTime dt = ToDateTime ( v );
					if ( Len == 4 )
						return Concat ( BitConverter.GetBytes ( ( ushort ) ( dt.Date - Base1900 ).Days ) , BitConverter.GetBytes ( ( ushort ) dt.TimeOfDay.TotalMinutes ) );
					uint ticks300 = ( uint ) Math.Min ( 25919999 , Math.Round ( dt.TimeOfDay.Ticks * 300.0 / 10000000 ) );
					return Concat ( BitConverter.GetBytes ( ( dt.Date - Base1900 ).Days ) , BitConverter.GetBytes ( ticks300 ) );
				case DecimalN: case NumericN:
					decimal d = Math.Round ( Convert.ToDecimal ( v , inv ) , Math.Min ( ( int ) Scale , 28 ) );
					int[] bits = decimal.GetBits ( d );
					BigInteger m = ( ( BigInteger ) ( uint ) bits[2] << 64 ) | ( ( BigInteger ) ( uint ) bits[1] << 32 ) | ( uint ) bits[0];
					m *= BigInteger.Pow ( 10 , Scale - ( ( bits[3] >> 16 ) & 0xFF ) );
					byte[] mag = new byte[Len - 1];
					m.TryWriteBytes ( mag , out _ , true );
					return Concat ( new[] { ( byte ) ( d < 0 ? 0 : 1 ) } , mag );
				case Guid:
					return ( v is System.Guid g ? g : System.Guid.Parse ( Convert.ToString ( v , inv ) ) ).ToByteArray ();
				case Date:
					return Le ( ( ToDateTime ( v ).Date - DateTime.MinValue ).Days , 3 );
				case Time:
					TimeSpan ts = v is TimeSpan t ? t : ToDateTime ( v ).TimeOfDay;
					if ( ts < TimeSpan.Zero || ts.Ticks >= TimeSpan.TicksPerDay )
						return null;
					return Le ( ts.Ticks / Pow10 ( 7 - Scale ) , TimeLen );
				case DateTime2:
					DateTime d2 = ToDateTime ( v );
					return Concat ( Le ( d2.TimeOfDay.Ticks / Pow10 ( 7 - Scale ) , TimeLen ) , Le ( ( d2.Date - DateTime.MinValue ).Days , 3 ) );
				case DateTimeOffset:
					DateTime d3 = ToDateTime ( v );
					// The offset field is always zero, so the value's own date and time go out as
					// if they were UTC.
					return Concat ( Concat ( Le ( d3.TimeOfDay.Ticks / Pow10 ( 7 - Scale ) , TimeLen ) , Le ( ( d3.Date - DateTime.MinValue ).Days , 3 ) ) , new byte[2] );
			}
			throw new NotSupportedException ( "不支持的类型 0x" + Code.ToString ( "X2" ) );
		}
		int TimeLen {
			get { return Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5; }
		}
		static DateTime ToDateTime ( object v ) {
			return v is DateTime dt ? dt : Convert.ToDateTime ( v , CultureInfo.InvariantCulture );
		}
		static byte[] Concat ( byte[] a , byte[] b ) {
			byte[] r = new byte[a.Length + b.Length];
			a.CopyTo ( r , 0 );
			b.CopyTo ( r , a.Length );
			return r;
		}
	}
}
