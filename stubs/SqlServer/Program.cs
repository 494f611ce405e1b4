// 替身：代替 SQL Server。在 127.0.0.1:1433 上讲 Mono 的 SqlClient 所用的那部分 TDS 7.4，把 SQL 交给 MariaDB（MySqlConnector）。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn {
	static class Program {
		static void Main () {
			Encoding.RegisterProvider ( CodePagesEncodingProvider.Instance );
			string port = Environment.GetEnvironmentVariable ( "MARIADB_PORT" );
			Session.MariaDbPort = string.IsNullOrEmpty ( port ) ? 3307 : uint.Parse ( port );
			TcpListener listener = new TcpListener ( IPAddress.Loopback , 1433 );
			listener.Start ();
			Console.WriteLine ( "SQL Server 替身：127.0.0.1:1433，MariaDB 127.0.0.1:" + Session.MariaDbPort );
			for ( int spid = 51 ; ; spid++ ) {
				Session s = new Session ( listener.AcceptTcpClient () , spid );
				new Thread ( s.Run ) { IsBackground = true }.Start ();
			}
		}
	}

	/// 替身自己报的错（带 SQL Server 的错误号）
	class StandInException : Exception {
		public readonly int Number;
		public StandInException ( int number , string message ) : base ( message ) {
			Number = number;
		}
	}

	/// <summary>
	/// 一个客户端连接：一个线程收包（好及时收到取消），本线程逐条处理消息；一个连接对应一个 MariaDB 连接
	/// </summary>
	class Session {
		public static uint MariaDbPort;
		readonly TcpClient client;
		readonly NetworkStream net;
		readonly TdsWriter w;
		readonly int spid;
		readonly BlockingCollection<Message> inbox = new BlockingCollection<Message> ();
		MySqlConnection db;
		string loginDb;
		volatile MySqlCommand running;
		string lastSql;
		volatile bool attention;
		int attentionAcked;

		class Message {
			public byte Type, Status;
			public byte[] Data;
		}
		class Param {
			public string Name;
			public bool Output;
			public TdsType Type;
			public object Value;
		}

		public Session ( TcpClient client , int spid ) {
			this.client = client;
			this.spid = spid;
			client.NoDelay = true;
			net = client.GetStream ();
			w = new TdsWriter ( net , spid );
		}

		public void Run () {
			new Thread ( ReadLoop ) { IsBackground = true }.Start ();
			try {
				foreach ( Message m in inbox.GetConsumingEnumerable () ) {
					if ( m.Type == 0x12 )
						PreLogin ();
					else if ( m.Type == 0x10 ) {
						if ( !Login ( m.Data ) )
							break;
					} else if ( m.Type == 0x06 )
						Attention ();
					else
						Request ( m );
				}
			} catch ( Exception e ) {
				Console.WriteLine ( spid + " 断开：" + e.Message );
			} finally {
				db?.Dispose ();
				client.Close ();
			}
		}

		/// 收包，拼成消息；取消（ATTENTION）一到就停掉正在跑的 MariaDB 命令
		void ReadLoop () {
			try {
				byte[] head = new byte[8];
				while ( true ) {
					MemoryStream data = new MemoryStream ();
					Message m = null;
					do {
						net.ReadExactly ( head , 0 , 8 );
						int len = ( head[2] << 8 ) | head[3];
						if ( len < 8 )
							throw new InvalidDataException ( "TDS 包头有误" );
						byte[] body = new byte[len - 8];
						net.ReadExactly ( body , 0 , body.Length );
						data.Write ( body );
						m ??= new Message { Type = head[0] , Status = head[1] };
					} while ( ( head[1] & 1 ) == 0 );
					m.Data = data.ToArray ();
					if ( m.Type == 0x06 ) {
						attention = true;
						try {
							running?.Cancel ();
						} catch {
						}
					}
					inbox.Add ( m );
				}
			} catch {
			}
			// 客户端断开：正在跑的命令也不必跑完
			try {
				running?.Cancel ();
			} catch {
			}
			inbox.CompleteAdding ();
		}

		/// PRELOGIN：版本，不加密（NOT_SUP），无实例名，不用 MARS
		void PreLogin () {
			// The reply says encryption is not supported, so the login and all later traffic go
			// unencrypted. SQL Server itself offers TLS and, when the client supports it, encrypts
			// at least the login packet.
			w.Bytes ( new byte[] {
				0x00 , 0 , 21 , 0 , 6 ,
				0x01 , 0 , 27 , 0 , 1 ,
				0x02 , 0 , 28 , 0 , 1 ,
				0x04 , 0 , 29 , 0 , 1 ,
				0xFF ,
				11 , 0 , 0x08 , 0x34 , 0 , 0 ,
				0x02 ,
				0x00 ,
				0x00 } );
			w.Flush ( true );
		}

		/// LOGIN7：用其中的用户、密码、数据库连 MariaDB；连不上就回 ERROR，客户端抛 SqlException
		bool Login ( byte[] d ) {
			string Field ( int at , bool password = false ) {
				int off = d[at] | ( d[at + 1] << 8 ) , n = ( d[at + 2] | ( d[at + 3] << 8 ) ) * 2;
				byte[] b = new byte[n];
				Buffer.BlockCopy ( d , off , b , 0 , n );
				if ( password ) {
					// 密码每字节先高低四位互换再异或 0xA5，这里倒过来
					for ( int i = 0 ; i < n ; i++ ) {
						int x = b[i] ^ 0xA5;
						b[i] = ( byte ) ( ( x << 4 ) | ( x >> 4 ) );
					}
				}
				return Encoding.Unicode.GetString ( b );
			}
			int packetSize = BitConverter.ToInt32 ( d , 8 );
			// Only the SQL user name, password and database are taken from LOGIN7. Integrated
			// Windows authentication, which SQL Server accepts, is not handled here.
			string user = Field ( 40 );
			loginDb = Field ( 68 );
			MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder {
				Server = "127.0.0.1" , Port = MariaDbPort , UserID = user , Password = Field ( 44 , true ) , Database = loginDb ,
				CharacterSet = "utf8mb4" , SslMode = MySqlSslMode.None , Pooling = false , AllowUserVariables = true ,
				GuidFormat = MySqlGuidFormat.None , ConvertZeroDateTime = true , DefaultCommandTimeout = 0
			};
			try {
				db = new MySqlConnection ( csb.ConnectionString );
				db.Open ();
			} catch ( MySqlException e ) {
				// 18456：登录失败；4060：打不开登录所请求的数据库
				int number = e.Number == 1045 ? 18456 : e.Number == 1049 || e.Number == 1044 ? 4060 : e.Number;
				Console.WriteLine ( spid + " 登录失败：" + user + "，" + e.Message );
				w.Error ( number , e.Message , 14 );
				w.Done ( 0xFD , 2 , 0 , 0 );
				w.Flush ( true );
				return false;
			}
			packetSize = packetSize < 512 || packetSize > 32767 ? 4096 : packetSize;
			w.EnvChange ( 1 , loginDb.Length > 0 ? loginDb : "master" , "master" );
			w.EnvChangeCollation ();
			w.LoginAck ();
			w.EnvChange ( 4 , packetSize.ToString () , "4096" );
			w.Done ( 0xFD , 0 , 0 , 0 );
			w.Flush ( true );
			w.PacketSize = packetSize;
			return true;
		}

		void Attention () {
			attention = false;
			if ( attentionAcked > 0 ) {
				attentionAcked--;
				return;
			}
			w.Done ( 0xFD , 0x20 , 0 , 0 );
			w.Flush ( true );
		}

		/// SQL 批（1）或 RPC（3）；包头状态 0x08/0x10 表示连接池要先重置会话
		void Request ( Message m ) {
			bool rpc = m.Type == 3;
			try {
				// Only SQL batches and RPC are served. SQL Server also takes bulk load and
				// transaction manager requests, which SqlClient sends for SqlBulkCopy and
				// BeginTransaction, so those fail here with error 50000.
				if ( m.Type != 1 && m.Type != 3 )
					throw new StandInException ( 50000 , "替身不支持 TDS 消息类型 " + m.Type );
				if ( db.State != ConnectionState.Open ) {
					db.Close ();
					db.Open ();
				}
				if ( ( m.Status & 0x18 ) != 0 ) {
					db.ResetConnectionAsync ().GetAwaiter ().GetResult ();
					if ( loginDb.Length > 0 )
						db.ChangeDatabase ( loginDb );
				}
				TdsReader r = new TdsReader ( m.Data );
				r.SkipAllHeaders ();
				if ( rpc )
					Rpc ( r );
				else
					Batch ( r.Chars ( r.Remaining / 2 ) );
			} catch ( Exception e ) {
				if ( attention ) {
					// 取消：丢下其余结果，回一个带 ATTN 的 DONE
					attention = false;
					attentionAcked++;
					w.Done ( 0xFD , 0x20 , 0 , 0 );
				} else {
					Console.WriteLine ( spid + " 出错：" + ( e is MySqlException || e is StandInException ? e.Message : e.ToString () ) + "｜" + lastSql );
					// Apart from login, error numbers come straight from MariaDB, so
					// SqlException.Number carries MariaDB codes where SQL Server would report its
					// own.
					int number = e is MySqlException me ? me.Number : e is StandInException se ? se.Number : 50000;
					w.Error ( number , e.Message , 16 );
					w.Done ( rpc ? 0xFE : 0xFD , 2 , 0 , 0 );
				}
			}
			w.Flush ( true );
		}

		void Batch ( string sql ) {
			// The batch runs as MariaDB SQL after only the rewrites in Translate. T-SQL that SQL
			// Server accepts but MariaDB rejects, such as TOP or bracketed names, fails here.
			string text = Translate ( sql );
			if ( text.Trim ().Length > 0 )
				Execute ( new MySqlCommand ( text , db ) , 0xFD );
			w.Done ( 0xFD , 0 , 0 , 0 );
		}

		/// 跑一条命令，送回每个结果集（COLMETADATA、ROW…、带行数的 DONE）和改动的行数
		void Execute ( MySqlCommand cmd , int doneToken ) {
			running = cmd;
			lastSql = cmd.CommandText;
			try {
				using ( MySqlDataReader rd = cmd.ExecuteReader () ) {
					int counted = 0;
					bool anySet = false;
					do {
						if ( rd.FieldCount == 0 )
							continue;
						if ( rd.RecordsAffected > counted ) {
							w.Done ( doneToken , 0x11 , 0xC3 , rd.RecordsAffected - counted );
							counted = rd.RecordsAffected;
						}
						anySet = true;
						var schema = rd.GetColumnSchema ();
						TdsType[] types = new TdsType[rd.FieldCount];
						string[] names = new string[types.Length];
						for ( int i = 0 ; i < types.Length ; i++ ) {
							DbColumn c = schema[i];
							// BIT(1) 在 MySqlConnector 里是 ulong，SQL Server 的 bit 是 bool
							Type type = c.DataTypeName == "BIT" && c.ColumnSize == 1 ? typeof ( bool ) : rd.GetFieldType ( i );
							types[i] = TdsType.ForColumn ( type , c.ColumnSize ?? 0 , c.NumericPrecision ?? 38 , c.NumericScale ?? 0 );
							names[i] = rd.GetName ( i );
						}
						w.ColMetaData ( types , names );
						object[] values = new object[types.Length];
						long rows = 0;
						while ( rd.Read () ) {
							if ( attention )
								throw new OperationCanceledException ();
							rd.GetValues ( values );
							w.Row ( types , values );
							rows++;
							w.FlushIfLarge ();
						}
						w.Done ( doneToken , 0x11 , 0xC1 , rows );
					} while ( rd.NextResult () );
					// 改数据的语句：行数即 ExecuteNonQuery 的返回值
					if ( rd.RecordsAffected > counted || ( !anySet && rd.RecordsAffected >= 0 ) )
						w.Done ( doneToken , 0x11 , 0xC3 , rd.RecordsAffected - counted );
				}
			} finally {
				running = null;
			}
		}

		/// RPC：sp_executesql（带参数的文本命令）或存储过程
		void Rpc ( TdsReader r ) {
			int nameLen = r.U16 ();
			// Any procedure id other than that of sp_executesql, such as the ids for sp_prepare or
			// sp_execute that SQL Server accepts, yields a null name and an error.
			string name = nameLen == 0xFFFF ? ( r.U16 () == 10 ? "sp_executesql" : null ) : r.Chars ( nameLen );
			r.U16 ();	// 选项
			List<Param> ps = new List<Param> ();
			while ( r.More ) {
				Param p = new Param { Name = r.BVarChar () };
				p.Output = ( r.U8 () & 1 ) != 0;
				p.Type = TdsType.Read ( r );
				p.Value = p.Type.ReadValue ( r );
				ps.Add ( p );
			}
			lastSql = "RPC " + name;
			if ( name == null )
				throw new StandInException ( 50000 , "替身只支持 sp_executesql 与存储过程的 RPC" );
			if ( string.Equals ( name , "sp_executesql" , StringComparison.OrdinalIgnoreCase ) )
				ExecuteSql ( ps );
			else
				Call ( name , ps );
		}

		/// sp_executesql：第 1 个参数是语句，第 2 个是参数声明，其余是参数值（@名字在 MySqlConnector 里照用）
		void ExecuteSql ( List<Param> ps ) {
			MySqlCommand cmd = new MySqlCommand ( Translate ( ps.Count > 0 ? Convert.ToString ( ps[0].Value ) : "" ) , db );
			// The declaration string in the second parameter is never parsed, so each value keeps
			// the type it arrived with. SQL Server uses that declaration to type the parameters.
			for ( int i = 2 ; i < ps.Count ; i++ )
				cmd.Parameters.AddWithValue ( ps[i].Name , ps[i].Value ?? DBNull.Value );
			Execute ( cmd , 0xFF );
			w.ReturnStatus ( 0 );
			// Each output parameter goes back with the value the client sent, because nothing the
			// statement assigns is read back. SQL Server returns the value that the statement set.
			for ( int i = 2 ; i < ps.Count ; i++ ) {
				if ( ps[i].Output )
					w.ReturnValue ( i , ps[i].Name , ps[i].Type.ForOutput () , ps[i].Value );
			}
			w.Done ( 0xFE , 0 , 0 , 0 );
		}

		/// <summary>
		/// 存储过程：客户端参数按名字（不带 @，不分大小写）对上 MariaDB 过程的参数，没给的传 NULL；
		/// OUT/INOUT 参数经用户变量取回。返回状态取过程里名为 ReturnValue 的 OUT 参数，没有则为 0。
		/// </summary>
		void Call ( string name , List<Param> ps ) {
			string proc = name.Replace ( "[" , "" ).Replace ( "]" , "" );
			// Brackets and any schema or owner prefix are dropped, and the name is looked up only
			// in the current MariaDB database. SQL Server resolves the schema.
			proc = proc.Substring ( proc.LastIndexOf ( '.' ) + 1 );
			string real = null;
			List<string> names = new List<string> (), modes = new List<string> ();
			using ( MySqlCommand q = new MySqlCommand ( "SELECT r.ROUTINE_NAME, p.PARAMETER_NAME, p.PARAMETER_MODE FROM information_schema.ROUTINES r"
				+ " LEFT JOIN information_schema.PARAMETERS p ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.SPECIFIC_NAME"
				+ " AND p.ROUTINE_TYPE = 'PROCEDURE' AND p.ORDINAL_POSITION > 0"
				+ " WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_TYPE = 'PROCEDURE' AND r.ROUTINE_NAME = @name ORDER BY p.ORDINAL_POSITION" , db ) ) {
				q.Parameters.AddWithValue ( "@name" , proc );
				using ( MySqlDataReader rd = q.ExecuteReader () ) {
					while ( rd.Read () ) {
						real = rd.GetString ( 0 );
						if ( !rd.IsDBNull ( 1 ) ) {
							names.Add ( rd.GetString ( 1 ) );
							modes.Add ( rd.GetString ( 2 ) );
						}
					}
				}
			}
			if ( real == null )
				throw new StandInException ( 2812 , "Could not find stored procedure '" + name + "'." );

			MySqlCommand pre = new MySqlCommand ( "" , db ) , call = new MySqlCommand ( "" , db );
			StringBuilder set = new StringBuilder () , args = new StringBuilder () , outs = new StringBuilder ();
			Param[] matched = new Param[names.Count];
			for ( int i = 0 ; i < names.Count ; i++ ) {
				string n = names[i];
				Param p = ps.Find ( x => string.Equals ( x.Name.TrimStart ( '@' ) , n , StringComparison.OrdinalIgnoreCase ) );
				if ( p == null && i < ps.Count && ps[i].Name.Length == 0 )
					p = ps[i];	// 没有名字的参数按位置
				matched[i] = p;
				args.Append ( i > 0 ? ", " : "" );
				if ( modes[i] == "IN" ) {
					// A parameter the client left out is passed as NULL. SQL Server would use the
					// parameter's declared default or fail with error 201.
					if ( p == null )
						args.Append ( "NULL" );
					else {
						args.Append ( "@_a" + i );
						call.Parameters.AddWithValue ( "@_a" + i , p.Value ?? DBNull.Value );
					}
				} else {
					set.Append ( "SET @_o" + i + " = @_a" + i + ";" );
					pre.Parameters.AddWithValue ( "@_a" + i , modes[i] == "INOUT" && p != null && p.Value != null ? p.Value : DBNull.Value );
					args.Append ( "@_o" + i );
					outs.Append ( outs.Length == 0 ? "SELECT " : ", " ).Append ( "@_o" + i );
				}
			}
			if ( set.Length > 0 ) {
				pre.CommandText = set.ToString ();
				pre.ExecuteNonQuery ();
			}
			call.CommandText = "CALL `" + real + "`(" + args + ")";
			Execute ( call , 0xFF );

			object[] outValues = new object[names.Count];
			int status = 0;
			if ( outs.Length > 0 ) {
				using ( MySqlCommand q = new MySqlCommand ( outs.ToString () , db ) )
				using ( MySqlDataReader rd = q.ExecuteReader () ) {
					rd.Read ();
					for ( int i = 0 , k = 0 ; i < names.Count ; i++ ) {
						if ( modes[i] == "IN" )
							continue;
						outValues[i] = rd.GetValue ( k++ );
						if ( string.Equals ( names[i] , "ReturnValue" , StringComparison.OrdinalIgnoreCase ) && !( outValues[i] is DBNull ) )
							status = Convert.ToInt32 ( outValues[i] );
					}
				}
			}
			w.ReturnStatus ( status );
			for ( int j = 0 ; j < ps.Count ; j++ ) {
				if ( !ps[j].Output )
					continue;
				int i = Array.IndexOf ( matched , ps[j] );
				w.ReturnValue ( j , ps[j].Name , ps[j].Type.ForOutput () , i >= 0 && modes[i] != "IN" ? outValues[i] : ps[j].Value );
			}
			w.Done ( 0xFE , 0 , 0 , 0 );
		}

		// ---- T-SQL 改写成 MariaDB 能跑的样子（只动字符串和注释以外的部分） ----

		static readonly Regex DeleteWithoutFrom = new Regex ( @"\bDELETE\s+(?!FROM\b)([\w.]+)(?=\s+WHERE\b|\s*;|\s*$)" , RegexOptions.IgnoreCase );
		static readonly Regex Dbo = new Regex ( @"(?<!\w)dbo\." , RegexOptions.IgnoreCase );

		static string Translate ( string sql ) {
			StringBuilder sb = new StringBuilder () , code = new StringBuilder ();
			void Code () {
				string s = code.ToString ();
				s = Dbo.Replace ( s , "" );
				s = DeleteWithoutFrom.Replace ( s , "DELETE FROM $1" );
				sb.Append ( s );
				code.Clear ();
			}
			for ( int i = 0 ; i < sql.Length ; ) {
				char c = sql[i];
				char next = i + 1 < sql.Length ? sql[i + 1] : '\0';
				int end;
				if ( c == '\'' ) {
					// 字符串原样保留（'' 是字符串里的单引号）；反斜杠在 T-SQL 里是普通字符，MariaDB 里要写成两个
					end = i + 1;
					while ( end < sql.Length && !( sql[end] == '\'' && ( end + 1 == sql.Length || sql[end + 1] != '\'' ) ) )
						end += sql[end] == '\'' ? 2 : 1;
					Code ();
					sb.Append ( sql.Substring ( i , Math.Min ( end + 1 , sql.Length ) - i ).Replace ( "\\" , "\\\\" ) );
					i = end + 1;
				} else if ( c == '-' && next == '-' ) {
					// 行注释：T-SQL 的 -- 后面可以不带空格，MariaDB 不行，去掉
					end = sql.IndexOf ( '\n' , i );
					Code ();
					i = end < 0 ? sql.Length : end;
				} else if ( c == '/' && next == '*' ) {
					end = sql.IndexOf ( "*/" , i + 2 , StringComparison.Ordinal );
					end = end < 0 ? sql.Length : end + 2;
					Code ();
					sb.Append ( sql , i , end - i );
					i = end;
				} else {
					code.Append ( c );
					i++;
				}
			}
			Code ();
			return sb.ToString ();
		}
	}
}
