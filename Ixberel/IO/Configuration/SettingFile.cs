/*
 * Loads an XML configuration document from a file and saves it back when the object is disposed.
 * Both constructors follow the same path. In non-strict mode they first create a missing file.
 * They then read it through VrfDataServerDllClient, which also returns a saved hash. If that read
 * fails in non-strict mode, they fall back to a plain parse that ends at the last `</CONFIG>`.
 * Static helpers build, reuse, copy and remove elements and attributes in the held document.
 * Dispose calls Flush, which saves only when the document's current hash differs from the stored
 * one.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;


namespace Ixberel.IO.Configuration
{
	/// <summary>
	/// Configuration基本类。处理XML文件的基本方法。
	/// </summary>
	public class SettingFile : IDisposable
	{
		/// <summary>
		/// Stays empty until a constructor has read the file successfully, and is reset to empty
		/// when loading fails; Flush passes it as the save target.
		/// </summary>
		private string _filename = "";
		/// <summary>
		/// Null after a failed load, and also after a tolerant read that finds no closing tag;
		/// Flush does nothing while it is null.
		/// </summary>
		private XmlDocument _document = null;

		/// <summary>
		/// 配置文件对应的物理文件
		/// </summary>
		public string Filename
		{
			get	{return _filename;}
		}
		/// <summary>
		/// 配置文件对应的Xml文档实例
		/// </summary>
		public XmlDocument Document
		{
			get	{return _document;}
            set { _document = value; }
		}

        /// <summary>
        /// Hash returned by the last read or save; Flush compares it with the hash of the current
        /// document to decide whether to write.
        /// </summary>
        private string _savedHash = "";
        public string SavedHash
        {
            get { return _savedHash; }
            set { _savedHash = value; }
        }
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="filename">指向配置文件的全路径名</param>
		public SettingFile(string filename):this(filename,"")
		{}
		/// <summary>
		/// An empty xpath creates a file whose root is CONFIG. In strict mode a missing file is
		/// never created and the tolerant fallback is never used, so any read error reaches the
		/// caller.
		/// </summary>
		public SettingFile(string filename,string xpath)
		{
            // Records whether this constructor made the file, so that only a file created here is
            // deleted when loading fails.
            bool created = false;
            // 如果文件不存在，非严格模式需要根据xpath创建一个配置文件
            if (!VrfDataServerClient.VrfDataServerDllClient.IsStrictMode && !File.Exists(filename))
            {
                CreateConfigFile(filename, xpath);
                created = true;
            }
            try
            {
                // 首先以VrfDataServer的规则进行尝试，不成功则表示该文件不是VrfDataServer的配置文件
                try
                {
                    bool bfhash = false;
                    VrfDataServerClient.VrfDataServerDllClient.ReadXmlDocumentFormFile(
                        out _document,out _savedHash,filename,ref bfhash,VrfDataServerClient.VrfDataServerDllClient.IsStrictMode);
                    if (bfhash)
                    {
                        // This is thrown inside the inner try, so in non-strict mode a file
                        // flagged as modified is still read tolerantly; in strict mode it is
                        // rethrown.
                        throw new Exception("File is illegally modified!");
                    }
                }
                catch (Exception ex)
                {
                    // 非严格模式条件下可以以最简的方式读取文档
                    if (!VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                    {
                        _document = ReadXmlDocumentWithTolerant(filename, "</CONFIG>");
                    }
                    else
                    {
                        throw ex;
                    }
                }
                // Set only after a successful read, so a failed constructor leaves no filename for
                // Flush to write to.
                _filename = filename;
            }
            // 出现以下错误者一律表示该文件有非法修改，不予读取
            catch (Exception c)
            {
                _document = null;
                _filename = "";
                try
                {
                    if (created)
                    {
                        // Deletion errors are swallowed so that the original load error is the one
                        // thrown next.
                        File.Delete(filename);
                    }
                }
                catch
                {
                }
                // Only the message is kept; the new exception does not carry the original one.
                throw new Exception(c.Message);
            }
		}
        // 宽容方式读取配置文件的内容
        public static XmlDocument ReadXmlDocumentWithTolerant(string filename, string lasttag)
        {
            XmlDocument doc = null;
            // Reads the whole file as UTF-8 text instead of parsing the stream directly, so
            // anything after the last closing tag can be cut off before parsing.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs, Encoding.UTF8);
            string text = sr.ReadToEnd();
            sr.Close();
            int pos = text.LastIndexOf(lasttag);
            // Returns null when the tag is missing, or when it sits at offset 0, because then no
            // root element could precede it.
            if (pos > 0)
            {
                // Keeps the text up to and including the last tag. For example,
                // `<CONFIG><A/></CONFIG>xyz` becomes `<CONFIG><A/></CONFIG>`.
                text = text.Substring(0, pos + lasttag.Length);
                if (text.Length > 0)
                {
                    doc = new XmlDocument();
                    doc.LoadXml(text);
                }
            }
            return doc;
        }
		public SettingFile(string filename,XmlNode node)
		{	// 如果文件不存在就根据节点信息创建一个新的配置文件
            bool created = false;
			if(!VrfDataServerClient.VrfDataServerDllClient.IsStrictMode && !File.Exists(filename))
			{
				// Either branch of this overload writes a root named `config` to the new file. The
				// content of the node argument is not written.
				CreateConfigFile(filename,node);
                created = true;
			}
            try
            {
                // 首先以VrfDataServer的规则进行尝试，不成功则表示该文件不是VrfDataServer的配置文件
                try
                {
                    bool bfhash = false;
                    VrfDataServerClient.VrfDataServerDllClient.ReadXmlDocumentFormFile(
                        out _document, out _savedHash, filename, ref bfhash, VrfDataServerClient.VrfDataServerDllClient.IsStrictMode);
                    if (bfhash)
                    {
                        throw new Exception("File is illegally modified!");
                    }
                }
                catch (Exception ex)
                {
                    // 非严格模式条件下可以以最简的方式读取文档
                    if (!VrfDataServerClient.VrfDataServerDllClient.IsStrictMode)
                    {
                        _document = ReadXmlDocumentWithTolerant(filename, "</CONFIG>");
                    }
                    else
                    {
                        throw ex;
                    }
                }
                _filename = filename;
            }
            catch
            {
                // Every failure, including a strict-mode rejection, is reported with this generic
                // message.
                string msg = "The file for configuration '" + filename + "' could not be opened!";
                _document = null;
                _filename = "";
                if (created)
                {
                    // Unlike the string-xpath constructor, a failure to delete here is not caught
                    // and replaces the generic exception.
                    File.Delete(filename);
                }
                throw new Exception(msg);
            }
		}
		/// <summary>
		/// 当配置操作完成后，调用Dispose，以将配置保存到指定的文件中
		/// </summary>
		public void Dispose()
		{
			// Dispose is where saving happens, so wrapping the object in a using block persists
			// its changes.
			Flush();		
		}
		/// <summary>
		/// Create a node with given xPath in the configuration file for reference.
		/// </summary>
		/// <param name="xpath">XPath start with / or \ means absolute,and env.path/file.path means "relative".The character / or \ compatible</param>
		/// <returns></returns>
		public XmlNode CreateNode(string xpath)
		{
			return CreateNode(_document,xpath);
		}
		public static XmlNode CreateNode(XmlDocument document,string xpath)
		{
			// 这是一个不带指定父节点的空节点
			char[] separator={'/','\\'};
			// Leading separators are dropped so that absolute and relative paths build the same
			// chain.
			string xp=xpath.TrimStart(separator);
			string[] names=xp.Split(separator);
			int pos=0;				// 标志数。用于操作分解后的嵌套子节点名
			XmlNode ret=null;		// 默认情况下，没有创建成功则返回null
			// 确认非空字符有子节点
			if(names.Length>pos && names[pos].Length>0)
			{
				// 确认创建一个有子节点嵌套的无父节点节点
				ret=document.CreateElement(names[pos]);
				// The first non-empty name becomes a detached element. If the trimmed path is
				// empty, nothing is created and null is returned.
				pos++;
			}
			// 如果能够创建一个并无父节点的节点，则创建子节点并附着于该节点
			if(ret!=null)
			{
				for(;pos<names.Length;pos++)
				{
					// 忽略空格字符的节点，如果alpha/  表示只有一个子节点alpha，alpha/表示要创建二级嵌套
					if(names[pos].Length>0)
					{
						// Each non-empty name is nested under the previous one, and ret moves down
						// each time, so the deepest element is returned. For "/a/b//c" the result
						// is c, inside b, inside a, and a is not attached to the document.
						ret=ret.AppendChild(document.CreateElement(names[pos]));
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 依次插入子节点，如有已经存在的同名节点，则利用该节点
		/// </summary>
		/// <param name="hostnode"></param>
		/// <param name="xpath"></param>
		/// <returns></returns>
		public XmlNode InsertNode(XmlNode hostnode,string xpath)
		{
			return InsertNode(_document,hostnode,xpath);
		}
		public static XmlNode InsertNode(XmlDocument document,XmlNode hostnode,string xpath)
		{
			// 额外的注意，所有的新键点都发布到节点树中的父节点之下
			XmlNode parent=hostnode;
			// 解析要处理的辅助节点名
			char[] separator={'/','\\'};
			string[] names=xpath.Split(separator);
			for(int i=0;i<names.Length;i++)
			{
				if(names[i].Length>0)
				{
					// The segment is evaluated as an XPath expression relative to parent, so the
					// first matching child is reused instead of adding a duplicate.
					XmlNode node=parent.SelectSingleNode(names[i]);
					if(node==null)
					{
						// 使用XmlDocument创建的节点对于配置文件来说才有效
						XmlNode n=document.CreateElement(names[i]);
						// A missing segment is created and appended to parent, and the walk
						// continues from it. For example, with host `<x><a/></x>` and xpath "a/b",
						// a is reused, b is created under a, and b is returned.
						parent=AddNode(document,parent,n);
					}
					else
					{	// 已经存在的节点返回指针
						parent=node;
					}
				}
			}
			return parent;
		}

		/// <summary>
		/// 添加xml节点
		/// </summary>
		/// <param name="hostnode"></param>
		/// <param name="childnode"></param>
		/// <returns></returns>
		public XmlNode AddNode(XmlNode hostnode,XmlNode childnode)
		{
			return AddNode(_document,hostnode,childnode);
		}
		public static XmlNode AddNode(XmlDocument document,XmlNode hostnode,XmlNode childnode)
		{
			return hostnode.AppendChild(childnode);
		}
		public static XmlNode AddNode(XmlDocument document,XmlNode hostnode,string xpath)
		{
			XmlNode parent=hostnode;
			char[] separator={'/','\\'};
			string[] names=xpath.Split(separator);
			for(int i=0;i<names.Length;i++)
			{
				if(names[i].Length>0)
				{
					// Unlike InsertNode, this never looks for existing children, so calling it
					// twice with "a/b" leaves two a elements under the host.
					XmlNode n=document.CreateElement(names[i]);
					parent=AddNode(document,parent,n);
				}
			}
			return parent;
		}


	
		/// <summary>
		/// 将一个节点转换为另一个父节点下的另外一个节点，如果父节点下已经存在同名的节点，则替换之
		/// </summary>
		/// <param name="nodename"></param>
		/// <param name="sourceparent"></param>
		/// <param name="destparent"></param>
		/// <returns></returns>
		public static bool ReplaceNode(string nodename,XmlNode sourceparent,XmlNode destparent)
		{
			return ReplaceNode(nodename,sourceparent,nodename,destparent);
		}
		public static bool ReplaceNode(string sourcenodename,XmlNode sourceparent,string destnodename,XmlNode destparent)
		{
			XmlNode snode=sourceparent.SelectSingleNode(sourcenodename);
			if(snode!=null)
			{
				// Only the first destination node matching the XPath is removed, and the new node
				// is appended at the end of destparent rather than in its place.
				XmlNode d=destparent.SelectSingleNode(destnodename);
				// 同名的节点都将被替换掉
				if(d!=null)
				{
					destparent.RemoveChild(d);
				}
				// 确认把这个节点和源节点的所有内容克隆到一个新的目标节点
				XmlNode dnode=null;
				if(snode.Name==destnodename)
				{
					// ImportNode makes a deep copy owned by the destination document, so the
					// source tree is left unchanged.
					dnode=destparent.OwnerDocument.ImportNode(snode,true);
				}
				else
				{
					// 否则为了节点的兼容性，源节点改名后，属性和子节点（含文字节点）也会一并保留
					dnode=destparent.OwnerDocument.CreateElement(destnodename);
					// 拷贝源节点的子节点到新的目标节点下
					for(int i=0;i<snode.ChildNodes.Count;i++)
					{
						// Children are imported deeply one at a time, which keeps text nodes and
						// nested elements under the renamed element.
						dnode.AppendChild(dnode.OwnerDocument.ImportNode(snode.ChildNodes[i],true));
					}
					// 拷贝源节点的属性到新的目标节点下
					for(int i=0;i<snode.Attributes.Count;i++)
					{
						// Attributes are recreated from name and value on the destination
						// document.
						XmlAttribute attr=dnode.OwnerDocument.CreateAttribute(snode.Attributes[i].Name);
						attr.Value=snode.Attributes[i].Value;
						dnode.Attributes.Append(attr);
					}
				}
				// 将目标节点置于新的父节点下
				if(dnode!=null)
				{
					destparent.AppendChild(dnode);
				}
				// True means the source node existed and a copy was placed, whether or not an old
				// destination node was removed.
				return true;
			}
			return false;
		}

		/// <summary>
		/// 编辑或增加一个节点内部的属性值。当属性存在时就编辑，不存在就创建一个。
		/// </summary>
		/// <param name="document"></param>
		/// <param name="node"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static XmlAttribute EditAttribute(XmlDocument document,XmlNode node,string name,string value)
		{
			XmlAttribute attr=node.Attributes[name];
			if(attr!=null)
			{
				attr.Value=value;
				return attr;
			}
			// This path is reached only when no attribute with this name exists yet.
			return InsertAttribute(document,node,name,value);
		}
		/// <summary>
		/// 给指定节点插入属性值。如果属性已经存在，则属性值为创建或编辑属性的最后一次值
		/// </summary>
		/// <param name="document"></param>
		/// <param name="Node"></param>
		/// <param name="Name"></param>
		/// <param name="Value"></param>
		/// <returns>插入的属性节点</returns>
		public static XmlAttribute InsertAttribute(XmlDocument document,XmlNode node,string name,string Value)
		{
			XmlAttribute attr = document.CreateAttribute(name);
			attr.Value =Value;
			// XmlAttributeCollection.Append replaces an existing attribute of the same name, so
			// the last value written wins.
			return node.Attributes.Append(attr);
		}

		/// <summary>
		/// 从指定节点删除属性
		/// </summary>
		/// <param name="node"></param>
		/// <param name="name"></param>
		/// <returns></returns>
		public static bool DeleteAttribute(XmlNode node,string name)
		{
			XmlAttribute attr=node.Attributes[name];
			if(attr!=null)
			{
				// 当删除属性时，可能会引起XML格式错误
				if(node.Attributes.Remove(attr)!=null)
				{
					// True only when the attribute existed and was removed; a missing attribute
					// gives false.
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// 替换一个节点的属性，如果修改之后引起文件格式错误，则需要重新修改之后才使其可用。
		/// </summary>
		/// <param name="name"></param>
		/// <param name="sourceparent"></param>
		/// <param name="destparent"></param>
		/// <returns></returns>
		public static bool ReplaceAttribute(string name,XmlNode sourceparent,XmlNode destparent)
		{
			XmlAttribute attr=sourceparent.Attributes[name];
			if(attr!=null)
			{
				// Copies the source value onto the destination node, editing an existing attribute
				// or adding a new one.
				if(EditAttribute(
					destparent.OwnerDocument,destparent,name,
					sourceparent.Attributes[name].Value)!=null)
				{
					return true;
				}
			}
			return false;
		}

		private void CreateConfigFile(string filename,string xpath)
		{	// 创建一个空的配置文件
			try
			{
				XmlDocument doc=new XmlDocument();
				if(xpath.Length==0)
				{
					// An empty path yields a file with a bare CONFIG root.
					xpath="CONFIG";
				}
				// 首先创建文档根节点
				char[] separator={'/','\\'};
				string xp=xpath.TrimStart(separator);
				string[] names=xp.Split(separator);
				// 非空的名字才是有效的
				int pos=0;
				for(;pos<names.Length;pos++)
				{
					// 用"/"为开头的路径会发生这种情况
					if(names[pos].Length>0)
					{
						string text="<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
						// 从第一个节点名创建配置文件
						text+="<" + names[pos] + " />";
						// The first non-empty segment becomes the document root; pos then points
						// just past it.
						doc.LoadXml(text);
						pos++;
						break;
					}
				}
				// 创建子节点结构
				XmlNode node=null;
				if(names.Length>pos)
				{
					xp=string.Empty;
					for(;pos<names.Length;pos++)
					{
						// The remaining segments are rejoined with "/" so CreateNode can build
						// them. For "CONFIG/A/B", xp becomes "A/B".
						xp+=names[pos];
						if(pos<names.Length-1)
						{
							xp+="/";
						}
					}
					node=CreateNode(doc,xp);
				}
				// With "CONFIG/", xp is empty and CreateNode returns null, so only the root is
				// saved.
				if(node!=null)
				{
					// CreateNode returns the deepest element of a detached chain, so the walk
					// climbs to its top before attaching it to the root.
					while(node.ParentNode!=null)
					{
						node=node.ParentNode;
					}
					doc.DocumentElement.AppendChild(node);
				}
				doc.Save(filename);
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		private void CreateConfigFile(string filename,XmlNode node)
		{
			try
			{	// 创建一个空的物理文件，以供XmlTextWriter进行初始化
				// Creates an empty physical file before the XmlTextWriter opens it by name.
				FileStream fs=new FileStream(filename,FileMode.OpenOrCreate);
				fs.Close();
				// 创建一个可以写操作的XmlWriter对象
				XmlTextWriter writer=new XmlTextWriter(filename,Encoding.Unicode);
				writer.Formatting=Formatting.Indented;
				// 写入根节点
				if(node.BaseURI.Length<=0)
				{
					writer.WriteStartElement("config");
				}
				else
				{
					writer.WriteStartElement("config");
				}
				// 写入根节点的结束标记
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 写入配置内容并释放资源.
		/// </summary>
		private void Flush()
		{
			if(_document!=null)
			{
                // 可能会就此写入硬件配置
                bool bcontrolhw = VrfDataServerClient.VrfDataServerDllClient.IsStrictMode;
                string hash = VrfDataServerClient.VrfDataServerDllClient.GetHashFromXmlDocument(_document);
                bool bchanged = false;
                // If either hash is empty, the document counts as changed and is saved.
                if (hash.Length > 0 && _savedHash.Length > 0)
                {
                    bchanged = (hash.CompareTo(_savedHash) != 0 ? true : false);
                }
                else
                {
                    bchanged = true;
                }
                if (bchanged)
                {
                    string msg;
                    string text = "Transwin32 has been closed. Modified Configuration file has been saved!";
                    string textdescrpt = "";
                    // Builds the text passed with the save request from a fixed action ID and the
                    // default message above.
                    text = VrfDataServerClient.Actions.createTextActionText(VrfDataServerClient.ActionIDs.Save_TW32_Config, true, text,"", ref textdescrpt);
                    VrfDataServerClient.VrfDataServerDllClient.SaveXmlDocumentToFile(_document, out msg, _filename, text, textdescrpt, bcontrolhw,bcontrolhw);
                    // The message returned by the save is stored as the new saved hash, which the
                    // next Flush compares against.
                    _savedHash = msg;
                }
			}
		}
	}
}
