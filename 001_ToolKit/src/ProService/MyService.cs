/*
 * Exposes one MarshalByRefObject over .NET Remoting IPC. The host calls StartService, which
 * registers a server channel whose port is the service name and publishes a single instance under
 * the fixed URI. Clients call GetService to obtain a proxy, and Request on that proxy runs in the
 * host against the published instance, passing the request to its OnGetData handler. Static fields
 * hold the one server registration, which CloseService removes. SerializeObj and DeserializeObj
 * turn serializable objects into Base64 text and back.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace ProService
{
    public delegate void OnGetDataHandler(Param e, out Param res);

    /// <summary>
    /// 进程间服务：ToolKit 以服务名注册 IpcServerChannel 并发布本对象，插件通过 GetService 得到代理。
    /// </summary>
    public class MyService : MarshalByRefObject
    {
        private const string ObjectUri = "MyService";
        private static IpcServerChannel ServerChannel = null;
        private static IpcClientChannel ClientChannel = null;
        private static MyService Server = null;

        public event OnGetDataHandler OnGetData;

        /// <summary>
        /// 启动服务，serviceName 即 IPC 端口名
        /// </summary>
        public static MyService StartService(string serviceName)
        {
            // Drops any earlier registration made in this process before registering again.
            CloseService();
            // The service name serves as both channel name and pipe port name; FrmMain_Load treats
            // an exception here as another instance already serving that name.
            Hashtable props = new Hashtable { { "name", serviceName }, { "portName", serviceName } };
            // The Full filter level lifts the Low-level limits on which types the binary formatter
            // will deserialize from client requests.
            ServerChannel = new IpcServerChannel(props, new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full });
            ChannelServices.RegisterChannel(ServerChannel, false);
            Server = new MyService();
            // Marshal publishes this exact instance, so remote Request calls reach the object the
            // host returns and subscribes OnGetData on.
            RemotingServices.Marshal(Server, ObjectUri);
            return Server;
        }

        /// <summary>
        /// 得到服务的客户端代理，连接在第一次 Request 时建立
        /// </summary>
        public static MyService GetService(string serviceName)
        {
            // The lock makes concurrent first calls register only one client channel; it stays
            // registered, because CloseService does not touch it.
            lock (typeof(MyService))
            {
                if (ClientChannel == null)
                {
                    ClientChannel = new IpcClientChannel("ipcClient", new BinaryClientFormatterSinkProvider());
                    ChannelServices.RegisterChannel(ClientChannel, false);
                }
            }
            // GetObject only builds a proxy, so an unreachable service first fails when Request is
            // called, which is why Program.Main retries Request itself.
            return (MyService)Activator.GetObject(typeof(MyService), "ipc://" + serviceName + "/" + ObjectUri);
        }

        /// <summary>
        /// 发送请求并得到服务端的回复；没有服务端时抛出异常
        /// </summary>
        public Param Request(Param e)
        {
            Param res = new Param();
            // Copying the handler to a local keeps an unsubscribe between the check and the call
            // from leaving it null; with no handler, the reply is an empty Param.
            OnGetDataHandler handler = OnGetData;
            if (handler != null)
                handler(e, out res);
            return res;
        }

        public static void CloseService()
        {
            if (Server != null)
            {
                RemotingServices.Disconnect(Server);
                Server = null;
            }
            if (ServerChannel != null)
            {
                ServerChannel.StopListening(null);
                ChannelServices.UnregisterChannel(ServerChannel);
                ServerChannel = null;
            }
        }

        /// <summary>
        /// Returning null gives an unlimited lease, so remoting never disconnects the published
        /// object for being idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The object graph must be [Serializable], as KeyData is; DeserializeObj throws an
        /// InvalidCastException when the stored type is not T.
        /// </summary>
        public static string SerializeObj(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static T DeserializeObj<T>(string s)
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
                return (T)new BinaryFormatter().Deserialize(ms);
        }
    }
}
