// Stand-in for the SaveIt plug-in: a file that holds one saved value, compressed when asked and
// encrypted with a key made from the password when one is set.
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Table = SaveIt.TableSerializer.TableSerializer;

namespace SaveIt.TableSerializer
{
	public class TableSerializer
	{
		public class File
		{
			internal readonly string path;
			public bool UseCompression;
			public string Password;
			public File(string path) { this.path = path; }
			public bool Exists { get { return System.IO.File.Exists(path); } }
			internal Aes Cipher()
			{
				Aes aes = Aes.Create();
				aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(Password));
				return aes;
			}
		}
	}
}

namespace SaveIt
{
	public class SaveContext
	{
		readonly Table.File file;
		byte[] value;
		public SaveContext(Table.File file) { this.file = file; }
		public void Save(byte[] value) { this.value = value; }
		/// <summary>
		/// Writes the saved value to the file.
		/// </summary>
		public void Flush()
		{
			byte[] data = value;
			if (file.UseCompression) {
				MemoryStream packed = new MemoryStream();
				using (GZipStream zip = new GZipStream(packed, CompressionLevel.Optimal)) {
					zip.Write(data, 0, data.Length);
				}
				data = packed.ToArray();
			}
			if (file.Password != null) {
				using (Aes aes = file.Cipher()) {
					data = aes.IV.Concat(aes.EncryptCbc(data, aes.IV)).ToArray();
				}
			}
			File.WriteAllBytes(file.path, data);
		}
	}

	public class LoadContext
	{
		readonly Table.File file;
		public LoadContext(Table.File file) { this.file = file; }
		/// <summary>
		/// Reads back the value that a SaveContext with the same settings wrote.
		/// </summary>
		public T Load<T>()
		{
			byte[] data = File.ReadAllBytes(file.path);
			if (file.Password != null) {
				using (Aes aes = file.Cipher()) {
					data = aes.DecryptCbc(data.Skip(16).ToArray(), data.Take(16).ToArray());
				}
			}
			if (file.UseCompression) {
				MemoryStream plain = new MemoryStream();
				using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress)) {
					zip.CopyTo(plain);
				}
				data = plain.ToArray();
			}
			return (T)(object)data;
		}
	}
}
