// Stand-in for the PDF publishing library's COM interop library (PDFPublishUtilsLib), written for this project: the PDF files the context publishes, kept while the process runs (pages with their text and images, attached files) and written out as PDF 1.4 after every change: text in Helvetica, images as JPEG (DCTDecode), attachments as embedded files. No 3D annotation is made: the U3D file handed in is attached as a file.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PDFPublishUtilsLib
{
	internal static class PdfDocuments
	{
		internal class Page
		{
			public double width, height;
			public readonly StringBuilder content = new StringBuilder();
			public readonly List<byte[]> images = new List<byte[]>();
			public readonly List<int[]> imageSizes = new List<int[]>();
		}

		internal class Document
		{
			public readonly List<Page> pages = new List<Page>();
			public readonly List<string> attachments = new List<string>();
		}

		private static readonly Dictionary<string, Document> documents = new Dictionary<string, Document>();

		private static string key(string path)
		{
			return Path.GetFullPath(path).ToLowerInvariant();
		}

		/// <summary>The kept document of the file; a new one when overwrite is asked or none is kept.</summary>
		internal static Document open(string path, bool overwrite)
		{
			Document document;
			if (overwrite || !documents.TryGetValue(key(path), out document))
				documents[key(path)] = document = new Document();
			return document;
		}

		/// <summary>The page (1-based) of the document, pages of the given size being added up to it.</summary>
		internal static Page page(Document document, int pageNumber, double width, double height)
		{
			while (document.pages.Count < System.Math.Max(1, pageNumber))
			{
				Page added = new Page();
				added.width = width > 0 ? width : 612;
				added.height = height > 0 ? height : 792;
				document.pages.Add(added);
			}
			return document.pages[System.Math.Max(1, pageNumber) - 1];
		}

		private static string number(double value)
		{
			return value.ToString("0.###", CultureInfo.InvariantCulture);
		}

		internal static void text(Page page, double x, double y, string text, IRenvonixToPDFFontStructure font)
		{
			if (string.IsNullOrEmpty(text))
				return;
			double size = font != null && font.FontSize > 0 ? font.FontSize : 10;
			StringBuilder escaped = new StringBuilder();
			foreach (char c in text)
			{
				if (c == '(' || c == ')' || c == '\\')
					escaped.Append('\\');
				escaped.Append(c < 256 ? c : '?');
			}
			page.content.Append("BT /F1 " + number(size) + " Tf " + number(x) + " " + number(y) + " Td (" + escaped + ") Tj ET\n");
		}

		/// <summary>Draws the image file (any kind System.Drawing reads) in the rectangle, as JPEG; a missing file draws nothing.</summary>
		internal static void image(Page page, string file, double left, double bottom, double width, double height)
		{
			if (string.IsNullOrEmpty(file) || !File.Exists(file))
				return;
			using (System.Drawing.Image picture = System.Drawing.Image.FromFile(file))
			using (MemoryStream jpeg = new MemoryStream())
			{
				picture.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
				page.images.Add(jpeg.ToArray());
				page.imageSizes.Add(new int[] { picture.Width, picture.Height });
			}
			if (width <= 0 || height <= 0)
			{
				width = page.width - 2 * left;
				height = page.height - 2 * bottom;
			}
			page.content.Append("q " + number(width) + " 0 0 " + number(height) + " " + number(left) + " " + number(bottom) + " cm /Im" + page.images.Count + " Do Q\n");
		}

		/// <summary>Writes the document to the file.</summary>
		internal static void write(Document document, string path)
		{
			List<byte[]> objects = new List<byte[]>();
			// 1 catalog, 2 pages, 3 font, then per page: page, content, images; then attachments.
			int next = 4;
			List<int> pageObjects = new List<int>();
			List<byte[]> later = new List<byte[]>();
			foreach (Page page in document.pages)
			{
				int pageObject = next++, contentObject = next++;
				StringBuilder xobjects = new StringBuilder();
				List<int> imageObjects = new List<int>();
				for (int i = 0; i < page.images.Count; i++)
				{
					imageObjects.Add(next);
					xobjects.Append("/Im" + (i + 1) + " " + next++ + " 0 R ");
				}
				pageObjects.Add(pageObject);
				later.Add(ascii(pageObject + " 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + number(page.width) + " " + number(page.height) + "] /Resources << /Font << /F1 3 0 R >> /XObject << " + xobjects + ">> >> /Contents " + contentObject + " 0 R >>\nendobj\n"));
				later.Add(stream(contentObject, "", ascii(page.content.ToString())));
				for (int i = 0; i < page.images.Count; i++)
					later.Add(stream(imageObjects[i], "/Type /XObject /Subtype /Image /Width " + page.imageSizes[i][0] + " /Height " + page.imageSizes[i][1] + " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode ", page.images[i]));
			}
			StringBuilder names = new StringBuilder();
			foreach (string attachment in document.attachments)
			{
				if (!File.Exists(attachment))
					continue;
				int fileObject = next++, specObject = next++;
				later.Add(stream(fileObject, "/Type /EmbeddedFile ", File.ReadAllBytes(attachment)));
				string name = "(" + Path.GetFileName(attachment).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
				later.Add(ascii(specObject + " 0 obj\n<< /Type /Filespec /F " + name + " /EF << /F " + fileObject + " 0 R >> >>\nendobj\n"));
				names.Append(name + " " + specObject + " 0 R ");
			}
			StringBuilder kids = new StringBuilder();
			foreach (int pageObject in pageObjects)
				kids.Append(pageObject + " 0 R ");
			objects.Add(ascii("1 0 obj\n<< /Type /Catalog /Pages 2 0 R" + (names.Length > 0 ? " /Names << /EmbeddedFiles << /Names [" + names + "] >> >>" : "") + " >>\nendobj\n"));
			objects.Add(ascii("2 0 obj\n<< /Type /Pages /Kids [" + kids + "] /Count " + pageObjects.Count + " >>\nendobj\n"));
			objects.Add(ascii("3 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>\nendobj\n"));
			objects.AddRange(later);
			using (MemoryStream file = new MemoryStream())
			{
				byte[] header = ascii("%PDF-1.4\n");
				file.Write(header, 0, header.Length);
				List<long> offsets = new List<long>();
				foreach (byte[] entry in objects)
				{
					offsets.Add(file.Position);
					file.Write(entry, 0, entry.Length);
				}
				long xref = file.Position;
				StringBuilder trailer = new StringBuilder("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
				foreach (long offset in offsets)
					trailer.Append(offset.ToString("0000000000") + " 00000 n \n");
				trailer.Append("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
				byte[] end = ascii(trailer.ToString());
				file.Write(end, 0, end.Length);
				File.WriteAllBytes(path, file.ToArray());
			}
		}

		private static byte[] ascii(string text)
		{
			return Encoding.GetEncoding("ISO-8859-1").GetBytes(text);
		}

		private static byte[] stream(int objectNumber, string dictionary, byte[] data)
		{
			byte[] head = ascii(objectNumber + " 0 obj\n<< " + dictionary + "/Length " + data.Length + " >>\nstream\n"), tail = ascii("\nendstream\nendobj\n");
			byte[] result = new byte[head.Length + data.Length + tail.Length];
			head.CopyTo(result, 0);
			data.CopyTo(result, head.Length);
			tail.CopyTo(result, head.Length + data.Length);
			return result;
		}
	}
}
