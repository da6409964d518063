// Stand-in for the MsgPack plug-in's ObjectPacker: hands on to the MessagePack package with its
// contractless resolver, which packs public fields by name.
using System;
using MessagePack;
using MessagePack.Resolvers;

namespace MsgPack
{
	public class ObjectPacker
	{
		public byte[] Pack(object value)
		{
			return MessagePackSerializer.Serialize(value.GetType(), value, ContractlessStandardResolver.Options);
		}
		public object Unpack(Type type, byte[] buffer)
		{
			return MessagePackSerializer.Deserialize(type, buffer, ContractlessStandardResolver.Options);
		}
	}
}
