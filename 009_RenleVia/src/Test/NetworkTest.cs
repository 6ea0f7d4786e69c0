/*
 * Runs a series of console connectivity checks against the host, ports and domain name held in
 * Settings.Default. The checks cover an HTTP request, a TCP connect with a timeout, a telnet
 * session through cmd.exe, ICMP pings, a DNS lookup and the WinINet connected-state call. Test
 * calls them in sequence and prints one line for each result. Most checks catch their own errors
 * and report false or an empty string. An exception that does escape, for example from
 * TcpSocketTest, skips the remaining checks, and only its message is printed.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RenleVia.Properties;

namespace RenleVia.Test
{
    internal class NetworkTest
	{
	
		/// Return Type: BOOL->int  
		///Description: BOOL->int	  
		///lpdwFlags: LPDWORD->DWORD*  
		///dwReserved: DWORD->unsigned int	  
		///
		[DllImport("wininet.dll")]
		private static extern bool InternetGetConnectedState(int Description, int ReservedValue);

		/// <summary>
		/// 测试网络是否通畅。The host, ports and domain name are settings (this machine by
		/// default).
		/// </summary>
		public static void Test()
		{
			try
			{
				Console.WriteLine(WebRequestTest() ? "request通畅" : "request不通畅");
				// The second argument is a timeout in milliseconds; the port is the
				// NetworkTestTcpPort setting.
				Console.WriteLine(TcpSocketTest(Settings.Default.NetworkTestHost, 6666) ? "Socket通畅" : "Socket不通畅");
				// The result of this first telnet run is not printed; the same check runs again
				// below, and that result is written out.
				cmdTelnet(Settings.Default.NetworkTestHost, Settings.Default.NetworkTestPort);
				Console.WriteLine(PingTest() ? "Ping通畅" : "Ping不通畅");
				Console.WriteLine(DnsTest() ? "Dns通畅" : "Dns不通畅");
				Console.WriteLine(cmdTelnet(Settings.Default.NetworkTestHost, Settings.Default.NetworkTestPort));
				Console.WriteLine(IsConnectInternet() ? "InternetGetConnectedState通畅" : "InternetGetConnectedState不通畅");
				Console.WriteLine("PingIpOrDomainName：" + PingIpOrDomainName(Settings.Default.NetworkTestDomainName, 100));
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Web请求测试
		/// </summary>
		public static bool WebRequestTest()
		{
			HttpWebResponse response = null;
			try
			{
				// GetResponse throws both for statuses it treats as errors, such as 404, and for
				// unreachable hosts, and either case returns false.
				var url = $"http://{Settings.Default.NetworkTestHost}:{Settings.Default.NetworkTestPort}";
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				response = (HttpWebResponse)request.GetResponse();
				//获取HTTP返回码
				Console.WriteLine(response.StatusCode);
				//获取响应地址的主机
				Console.WriteLine(response.ResponseUri.Host);
			}
			catch (Exception ex)
			{
				//request请求  未发现找不到远程服务器异常
				Console.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (response != null)
					response.Close();
			}
			return true;
		}

		/// <summary>
		/// TCP连接测试
		/// </summary>
		/// <param name="urlStr"></param>
		/// <param name="timeout"></param>
		public static bool TcpSocketTest(string urlStr, int timeout)
		{
			using (TcpClient tcpclient = new TcpClient())
			{
				// urlStr only supplies the host; the port is the NetworkTestTcpPort setting.
				var todo = tcpclient.ConnectAsync(urlStr, Settings.Default.NetworkTestTcpPort);
				//等待指定的毫秒数，否则取消操作
				todo.Wait(timeout);
				// Wait(timeout) returns when the connect finishes or the timeout passes, whichever
				// comes first, so a slow connect is reported as false. A connect that fails before
				// the timeout makes Wait throw AggregateException to the caller.
				return tcpclient.Connected;
			}
		}

		/// <summary>
		/// 使用 Ping类 Ping 搜索网时判断远程主机是否可用 
		/// </summary>
		/// <returns></returns>
		public static bool PingTest()
		{
			Ping ping = null;
			try
			{
				ping = new Ping();
				// With the 100 ms timeout, any reply status other than Success, including
				// TimedOut, counts as unreachable.
				PingReply pr = ping.Send(Settings.Default.NetworkTestHost, 100);
				if (pr.Status != IPStatus.Success)
					return false;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (ping != null)
					ping.Dispose();
			}
			return true;
		}

		/// <summary>
		/// DNS解析测试
		/// </summary>
		/// <returns></returns>
		public static bool DnsTest()
		{
			try
			{
				// Only the first resolved address is printed; a failed lookup or an empty address
				// list throws, and the test returns false.
				Console.WriteLine("DnsTest host name: " + Dns.GetHostName());
				//comment: get IP address for specific hostname 
				Console.WriteLine("DnsTest IP address: " + Dns.Resolve(Settings.Default.NetworkTestHost).AddressList[0]);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			return true;
		}

		public static bool IsConnectInternet()
		{
			int Description = 0;
			return InternetGetConnectedState(Description, 0);
		}

		public static bool PingIpOrDomainName(string urlStr, int timeout)
		{
			Ping ping = new Ping();
			PingReply pr;
			try
			{
				// Applies the same rule as PingTest, but the caller supplies the host and timeout;
				// Test passes the domain-name setting and 100 ms.
				pr = ping.Send(urlStr, timeout);
				if (pr.Status != IPStatus.Success)
					return false;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
			finally
			{
				if (ping != null)
					ping.Dispose();
			}
			return true;
		}



		public static string cmdTelnet(string strIP, int strNum)
		{
			// An empty or malformed host name gives Unknown and returns an empty string without
			// starting cmd.exe.
			if (Uri.CheckHostName(strIP) == UriHostNameType.Unknown)
				return "";
			//创建process对象  
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			try
			{
				//设置要启动的应用程序  
				p.StartInfo.FileName = "cmd.exe";
				//是否使用操作系统shell启动   
				p.StartInfo.UseShellExecute = false;
				//接受来自调用程序的输入信息   
				p.StartInfo.RedirectStandardInput = true;
				//由调用程序获取输出信息   
				p.StartInfo.RedirectStandardOutput = true;
				//重定向标准错误输出   
				p.StartInfo.RedirectStandardError = true;
				//不显示程序窗口   
				p.StartInfo.CreateNoWindow = true;
				//启动程序   
				p.Start();
				//执行命令方式1  
				p.StandardInput.WriteLine("telnet " + strIP + " " + strNum);
				// The exit line ends the cmd.exe session so that its output stream closes and
				// ReadToEnd can return; the three-second sleep gives telnet time to report.
				p.StandardInput.AutoFlush = true;
				p.StandardInput.WriteLine("exit");
				Thread.Sleep(3000);
				//获取输出信息   
				string strRst = p.StandardOutput.ReadToEnd();

				p.WaitForExit();
				//关闭进程   
				p.Close();
				// The verdict comes from matching telnet's Chinese or English messages for a
				// failed or lost connection; any other output, or any exception, yields an empty
				// string.
				if (strRst.IndexOf("无法打开到主机的连接") >= 0 || strRst.IndexOf("Could not open connection") >= 0)
				{
					return "端口状态：不敞";
				}
				else if (strRst.IndexOf("最后一次连接丢失") >= 0 || strRst.IndexOf("Lost last connect") >= 0)
				{
					return "端口状态：敞开";
				}
			}
			catch (Exception e)
			{
			}
			return "";
		}

		private bool IsSocketConnected(Socket client)
		{
			bool IsConnected = true;
			// Poll waits up to 1000 microseconds, and a socket that is readable but has Available
			// at 0 is reported as disconnected. The socket is disposed either way, so it cannot be
			// used after this call.
			bool connState = client.Poll(1000, SelectMode.SelectRead);
			if (client == null || !client.Connected || (connState && client.Available == 0))
			{
				IsConnected = false;
			}
			client.Dispose();
			client = null;

			return IsConnected;
		}
	}
}
