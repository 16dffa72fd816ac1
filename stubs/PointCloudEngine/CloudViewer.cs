// Stand-in for the external point-cloud viewer (CloudViewer UI and its message channel): it holds the lines sent to it and extracts points from the clouds in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PointCloudModel;
using RaldaDor.CloudViewerAggregator.Dtos;
using RaldaDor.CloudViewerAggregator.Entities;
using RaldaDor.CloudViewerAggregator.Interfaces;
using RaldaDor.CloudViewerUI.Interfaces;

namespace RaldaDor.CloudViewerAggregator.Entities
{
    public class Vertex
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}

namespace RaldaDor.CloudViewerAggregator.Dtos
{
    public class ColorDto
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    public class VertexesDto
    {
        public int Id { get; set; }
        public Vertex[] Vertexes { get; set; }
        public ColorDto Color { get; set; } = new ColorDto();
    }

    public class VertexShiftDto
    {
        public double XVertextShift { get; set; }
        public double YVertextShift { get; set; }
        public double ZVertextShift { get; set; }
    }

    public class IdentifierDto
    {
        public int Id { get; set; }
    }

    public class IdentifiersDto
    {
        public IdentifierDto[] Identifiers { get; set; }
    }

    public class ExtractedPointsDto
    {
        public float Width { get; set; }
        public Vertex[] Axis { get; set; }
        public Vertex[] ExtractedPoints { get; set; }
    }
}

namespace RaldaDor.CloudViewerAggregator.Interfaces
{
    /// <summary>Messages from the CAD side to the viewer; each is handled before the call returns.</summary>
    public interface IOutputChannel
    {
        void PublishCreateMessage(VertexesDto dto);
        void PublishCreateSectionMessage(VertexesDto dto);
        void PublishModifyMessage(VertexesDto dto);
        void PublishDeleteMessage(IdentifiersDto dto);
        void PublishExtractPoints(ExtractedPointsDto dto);
    }

    /// <summary>Messages from the viewer to the CAD side.</summary>
    public interface IInputChannel
    {
        IDisposable SubscribeToCreateMessage(Action<VertexesDto> onNext, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToDeleteMessage(Action<IdentifiersDto> onNext, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToPlyDataMessage(Action<VertexShiftDto> onNext, Action<Exception> onError, Action onCompleted);
        IDisposable SubscribeToExtractPointMessage(Action<ExtractedPointsDto> onNext, Action<Exception> onError, Action onCompleted);
    }

    public interface ITransmissionChannel : IOutputChannel
    {
    }
}

namespace RaldaDor.CloudViewerAggregator.Factories
{
    public static class TransmissionChannelFactory
    {
        public static ITransmissionChannel Create() => new RaldaDor.CloudViewerUI.TransmissionChannel();
    }
}

namespace RaldaDor.CloudViewerUI.Interfaces
{
    public interface ICloudViewerApp
    {
        IInputChannel ExchangeInputChannel(ITransmissionChannel channel);
        void ShowViewer();
        event Func<bool> OnClosingEvent;
    }
}

namespace RaldaDor.CloudViewerUI.Factories
{
    public static class CloudViewerFactory
    {
        public static ICloudViewerApp Create() => new RaldaDor.CloudViewerUI.CloudViewerApp("it-IT");
        public static ICloudViewerApp Create(string culture) => new RaldaDor.CloudViewerUI.CloudViewerApp(culture);
    }
}

namespace RaldaDor.CloudViewerUI
{
    /// <summary>The viewer's memory: lines by id; points are extracted from the clouds loaded in the engine.</summary>
    public class TransmissionChannel : ITransmissionChannel, IInputChannel
    {
        public readonly Dictionary<int, VertexesDto> Lines = new Dictionary<int, VertexesDto>();
        int _next;
        readonly List<Action<VertexShiftDto>> _ply = new List<Action<VertexShiftDto>>();

        public void PublishCreateMessage(VertexesDto dto) { dto.Id = ++_next; Lines[dto.Id] = dto; }
        public void PublishCreateSectionMessage(VertexesDto dto) => PublishCreateMessage(dto);
        public void PublishModifyMessage(VertexesDto dto) => Lines[dto.Id] = dto;
        public void PublishDeleteMessage(IdentifiersDto dto) { foreach (IdentifierDto i in dto.Identifiers) Lines.Remove(i.Id); }

        /// <summary>The points of the clouds in memory whose plan distance from the axis segment is at most width/2.</summary>
        public void PublishExtractPoints(ExtractedPointsDto dto)
        {
            Vertex a = dto.Axis[0], b = dto.Axis[1];
            double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
            var found = new List<Vertex>();
            foreach (PcModel m in PcStore.Models)
                foreach (double[] p in m.Points.Select(m.World))
                {
                    double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p[0] - a.X) * dx + (p[1] - a.Y) * dy) / len2));
                    double ex = p[0] - (a.X + t * dx), ey = p[1] - (a.Y + t * dy);
                    if (Math.Sqrt(ex * ex + ey * ey) <= dto.Width / 2.0) found.Add(new Vertex { X = p[0], Y = p[1], Z = p[2] });
                }
            dto.ExtractedPoints = found.ToArray();
        }

        public IDisposable SubscribeToCreateMessage(Action<VertexesDto> onNext, Action<Exception> onError, Action onCompleted) => new Subscription();
        public IDisposable SubscribeToDeleteMessage(Action<IdentifiersDto> onNext, Action<Exception> onError, Action onCompleted) => new Subscription();
        public IDisposable SubscribeToExtractPointMessage(Action<ExtractedPointsDto> onNext, Action<Exception> onError, Action onCompleted) => new Subscription();

        /// <summary>The viewer's clouds are those in memory, with no shift.</summary>
        public IDisposable SubscribeToPlyDataMessage(Action<VertexShiftDto> onNext, Action<Exception> onError, Action onCompleted)
        {
            onNext(new VertexShiftDto());
            return new Subscription();
        }

        class Subscription : IDisposable { public void Dispose() { } }
    }

    /// <summary>The viewer window: a list of the lines it holds.</summary>
    public class CloudViewerApp : ICloudViewerApp
    {
        readonly string _culture;
        TransmissionChannel _channel;
        Form _window;

        public CloudViewerApp(string culture) { _culture = culture; }

        public event Func<bool> OnClosingEvent;

        public IInputChannel ExchangeInputChannel(ITransmissionChannel channel)
        {
            _channel = (TransmissionChannel)channel;
            return _channel;
        }

        public void ShowViewer()
        {
            if (_window == null || _window.IsDisposed)
            {
                _window = new Form { Name = "CloudViewer", Text = "CloudViewer (" + _culture + ")", ShowInTaskbar = false };
                var list = new ListBox { Dock = DockStyle.Fill };
                _window.Controls.Add(list);
                _window.Activated += (s, e) =>
                {
                    list.Items.Clear();
                    foreach (PcModel m in PcStore.Models) list.Items.Add(m.Name + ": " + m.Points.Count);
                    foreach (VertexesDto l in _channel.Lines.Values) list.Items.Add("line " + l.Id + ": " + l.Vertexes.Length);
                };
                _window.FormClosing += (s, e) => OnClosingEvent?.Invoke();
            }
            CadDrawing.Session.Log("CloudViewer (" + _culture + "): " + PcStore.Models.Count + " clouds, " + _channel.Lines.Count + " lines");
            _window.Show();
        }
    }
}
