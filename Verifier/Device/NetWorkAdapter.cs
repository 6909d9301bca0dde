/*
 * Holds a network adapter's name together with its IP address and subnet mask as plain settable
 * values.
 */
using System;
using System.Net;

/**
 * class that is defines a Network-Adapter with IP-Address and IP-Mask
 * 
 **/

namespace Verifier.Device
	{
	public class NetWorkAdapter
		{
		private string _name;
		private IPAddress _ipaddress;
		private IPAddress _ipmask;

		public String Name
			{
			set
				{
				_name = value;
				}
			get
				{
				return _name;
				}
			}

		public IPAddress IpAddress
			{
			set
				{
				_ipaddress = value;
				}
			get
				{
				return _ipaddress;
				}
			}

		public IPAddress IpMask
			{
			set
				{
				_ipmask = value;
				}
			get
				{
				return _ipmask;
				}
			}

		public NetWorkAdapter()
			{
			// Only the name gets a default; both addresses stay null until they are set.
			_name = "";
			}
		public NetWorkAdapter(NetWorkAdapter tmpUser)
			{
			// Copies references, so the new adapter shares the same IPAddress objects as tmpUser.
			_name = tmpUser.Name;
			_ipaddress = tmpUser.IpAddress;
			_ipmask = tmpUser.IpMask;
			}
		public NetWorkAdapter(String name, IPAddress ip, IPAddress mask)
			{
			_name = name;
			_ipaddress = ip;
			_ipmask = mask;
			}
		}
	}
