using System;
using System.IO.Ports;

namespace Verifier.Controls
{
	/// <summary>
	/// Sends a measured code's content to a serial port, giving up when the receiving side does not
	/// take the bytes within the write timeout. Each send opens the port, writes and closes it
	/// again, so the port stays free for other programs between results.
	/// </summary>
	public class SerialPortWithWriteTimeOut : IDisposable
	{
		/// <summary>
		/// Milliseconds a write may block before the send counts as timed out.
		/// </summary>
		public const int WriteTimeOutMs = 3000;

		private string _portName = "";
		private byte[] _bytesToSend;
		private int _bytesCount;
		private bool _isTimeOut;
		private string _errorString = "";
		private SerialPort _port;

		public string PortName
		{
			get { return _portName; }
			set { _portName = value; }
		}

		public byte[] BytesToSend
		{
			get { return _bytesToSend; }
			set { _bytesToSend = value; }
		}

		/// <summary>
		/// Number of bytes of BytesToSend that are written, from the start.
		/// </summary>
		public int BytesCount
		{
			get { return _bytesCount; }
			set { _bytesCount = value; }
		}

		/// <summary>
		/// True when the last send did not complete within the write timeout.
		/// </summary>
		public bool IsTimeOut
		{
			get { return _isTimeOut; }
		}

		/// <summary>
		/// The error of the last send other than a timeout, or empty.
		/// </summary>
		public string ErrorString
		{
			get { return _errorString; }
		}

		/// <summary>
		/// Writes BytesCount bytes of BytesToSend to PortName. Afterwards IsTimeOut or ErrorString
		/// tells what went wrong; both are reset at the start of each send.
		/// </summary>
		public void sendMessage()
		{
			_isTimeOut = false;
			_errorString = "";
			try
			{
				if (_bytesToSend == null || _bytesCount <= 0)
				{
					throw new ArgumentException("No data to send");
				}
				int count = Math.Min(_bytesCount, _bytesToSend.Length);
				_port = new SerialPort(_portName);
				_port.WriteTimeout = WriteTimeOutMs;
				_port.Open();
				_port.Write(_bytesToSend, 0, count);
			}
			catch (TimeoutException)
			{
				_isTimeOut = true;
			}
			catch (Exception ex)
			{
				_errorString = ex.Message;
			}
			finally
			{
				ClosePort();
			}
		}

		private void ClosePort()
		{
			if (_port != null)
			{
				try
				{
					if (_port.IsOpen)
					{
						_port.Close();
					}
				}
				catch
				{
				}
				_port.Dispose();
				_port = null;
			}
		}

		public void Dispose()
		{
			ClosePort();
		}
	}
}
