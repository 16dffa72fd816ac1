// Stands in for Xceed DocX (Xceed.Words.NET): the members 028 calls, over DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>A Word document loaded into memory from a file; SaveAs writes a copy.</summary>
    public class DocX : IDisposable
    {
        readonly MemoryStream stream;
        internal readonly WordprocessingDocument Package;
        uint nextId = 1;

        DocX(string fileName)
        {
            stream = new MemoryStream();
            byte[] bytes = File.ReadAllBytes(fileName);
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            Package = WordprocessingDocument.Open(stream, true);
        }

        public static DocX Load(string filename) { return new DocX(filename); }

        /// <summary>The body's paragraphs, in order (table cells included).</summary>
        public List<Paragraph> Paragraphs
        {
            get { return Package.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p => new Paragraph(this, p)).ToList(); }
        }

        /// <summary>Replaces the text everywhere in the body.</summary>
        public void ReplaceText(string searchValue, string newValue)
        {
            // Only body paragraphs are searched here. Xceed DocX's ReplaceText also replaces text
            // in the document's headers and footers.
            foreach (Paragraph p in Paragraphs) p.ReplaceText(searchValue, newValue);
        }

        /// <summary>Adds the image file to the document's parts.</summary>
        public Image AddImage(string filename)
        {
            string ext = Path.GetExtension(filename).ToLowerInvariant();
            ImagePartType type = ext == ".png" ? ImagePartType.Png : ext == ".gif" ? ImagePartType.Gif : ext == ".bmp" ? ImagePartType.Bmp : ImagePartType.Jpeg;
            ImagePart part = Package.MainDocumentPart.AddImagePart(type);
            using (var f = File.OpenRead(filename)) part.FeedData(f);
            int w, h;
            using (var f = File.OpenRead(filename)) using (var bmp = System.Drawing.Image.FromStream(f)) { w = bmp.Width; h = bmp.Height; }
            return new Image(this, Package.MainDocumentPart.GetIdOfPart(part), w, h, Path.GetFileName(filename));
        }

        internal uint NextId() { return nextId++; }

        public void SaveAs(string filename)
        {
            Package.MainDocumentPart.Document.Save();
            Package.Clone(filename).Dispose();
        }

        public void Dispose()
        {
            Package.Dispose();
            stream.Dispose();
        }
    }

    public class Paragraph
    {
        readonly DocX doc;
        readonly W.Paragraph p;

        internal Paragraph(DocX doc, W.Paragraph p) { this.doc = doc; this.p = p; }

        public string Text { get { return string.Concat(p.Descendants<W.Text>().Select(t => t.Text)); } }

        /// <summary>Replaces the text in the paragraph; the paragraph's text then stands in its first run.</summary>
        public void ReplaceText(string searchValue, string newValue)
        {
            string text = Text;
            if (string.IsNullOrEmpty(searchValue) || !text.Contains(searchValue)) return;
            List<W.Text> texts = p.Descendants<W.Text>().ToList();
            // The whole paragraph text, after the replacement, goes into the first run, and every
            // later run is emptied. So text that had other formatting takes on the first run's
            // formatting. Xceed DocX instead keeps each run's own formatting around the replaced
            // text.
            texts[0].Text = text.Replace(searchValue, newValue ?? "");
            texts[0].Space = SpaceProcessingModeValues.Preserve;
            foreach (W.Text t in texts.Skip(1)) t.Text = "";
        }

        /// <summary>Appends the picture inline at the paragraph's end.</summary>
        public Paragraph AppendPicture(Picture picture)
        {
            p.AppendChild(new W.Run(picture.Drawing(doc.NextId())));
            return this;
        }
    }

    public class Image
    {
        internal readonly DocX Doc;
        internal readonly string RelId, Name;
        internal readonly int Width, Height;

        internal Image(DocX doc, string relId, int width, int height, string name) { Doc = doc; RelId = relId; Width = width; Height = height; Name = name; }

        public Picture CreatePicture() { return new Picture(this); }
    }

    public class Picture
    {
        readonly Image image;
        internal Picture(Image image) { this.image = image; }

        /// <summary>The inline drawing at 96 dpi (9525 EMU a pixel).</summary>
        internal W.Drawing Drawing(uint id)
        {
            long cx = image.Width * 9525L, cy = image.Height * 9525L;
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = "Picture " + id },
                new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = 0U, Name = image.Name }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = image.RelId }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }), new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }
    }
}
