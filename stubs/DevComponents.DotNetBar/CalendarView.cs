// Stand-in for DevComponents DotNetBar's CalendarView (time-line view) and its model: one row per owner, each
// appointment drawn as a bar over the days from TimeLineViewStartDate to TimeLineViewEndDate.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Schedule.Model;

namespace DevComponents.Schedule.Model
{
    public class Appointment
    {
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string Subject { get; set; }
        public string OwnerKey { get; set; }
        public object Tag { get; set; }
    }

    public class CalendarModel
    {
        public List<Appointment> Appointments { get; } = new List<Appointment>();
    }
}

namespace DevComponents.DotNetBar.Schedule
{
    public class SelectedOwnerChangedEventArgs : EventArgs
    {
        public SelectedOwnerChangedEventArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public int OldValue { get; }
        public int NewValue { get; }
    }

    public class DateChangeEventArgs : EventArgs
    {
        public DateChangeEventArgs(DateTime oldValue, DateTime newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public DateTime OldValue { get; }
        public DateTime NewValue { get; }
    }

    public class CalendarView : Control
    {
        private const int WysokoscWiersza = 24;
        private const int SzerokoscNazwy = 140;
        private CalendarModel model = new CalendarModel();
        private int selectedOwnerIndex = -1;
        private DateTime startDate = DateTime.Today;
        private DateTime endDate = DateTime.Today.AddDays(30);
        private readonly ToolTip podpowiedz = new ToolTip();
        private Appointment podKursorem;

        public CalendarView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public event EventHandler<SelectedOwnerChangedEventArgs> SelectedOwnerChanged;
        public event EventHandler ToolTipShowing;
        public event EventHandler<DateChangeEventArgs> TimeLineViewScrollDateChanged;

        public List<string> DisplayedOwners { get; } = new List<string>();

        public CalendarModel CalendarModel
        {
            get { return model; }
            set { model = value ?? new CalendarModel(); Invalidate(); }
        }

        public int SelectedOwnerIndex
        {
            get { return selectedOwnerIndex; }
            set
            {
                if (value == selectedOwnerIndex) return;
                int stary = selectedOwnerIndex;
                selectedOwnerIndex = value;
                Invalidate();
                SelectedOwnerChanged?.Invoke(this, new SelectedOwnerChangedEventArgs(stary, value));
            }
        }

        public DateTime TimeLineViewStartDate
        {
            get { return startDate; }
            set
            {
                if (value == startDate) return;
                DateTime stara = startDate;
                startDate = value;
                Invalidate();
                TimeLineViewScrollDateChanged?.Invoke(this, new DateChangeEventArgs(stara, value));
            }
        }

        public DateTime TimeLineViewEndDate
        {
            get { return endDate; }
            set { endDate = value; Invalidate(); }
        }

        private float SzerokoscDnia()
        {
            double dni = Math.Max(1, (endDate.Date - startDate.Date).TotalDays + 1);
            return (float)((Width - SzerokoscNazwy) / dni);
        }

        private RectangleF Pasek(Appointment a, int wiersz)
        {
            float dzien = SzerokoscDnia();
            float x1 = SzerokoscNazwy + (float)(a.StartTime - startDate.Date).TotalDays * dzien;
            float x2 = SzerokoscNazwy + (float)(a.EndTime - startDate.Date).TotalDays * dzien;
            x1 = Math.Max(SzerokoscNazwy, x1);
            x2 = Math.Min(Width, Math.Max(x1 + 2, x2));
            return new RectangleF(x1, WysokoscWiersza * (wiersz + 1) + 3, x2 - x1, WysokoscWiersza - 6);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float dzien = SzerokoscDnia();
            int dni = (int)Math.Max(1, (endDate.Date - startDate.Date).TotalDays + 1);
            for (int d = 0; d < dni; d++)
            {
                float x = SzerokoscNazwy + d * dzien;
                g.DrawLine(Pens.Gainsboro, x, 0, x, Height);
                if (dzien >= 18)
                {
                    g.DrawString(startDate.Date.AddDays(d).Day.ToString(), Font, Brushes.DimGray, x + 2, 4);
                }
            }
            g.DrawString(startDate.ToString("yyyy-MM"), Font, Brushes.Black, new RectangleF(4, 4, SzerokoscNazwy - 8, WysokoscWiersza - 4));
            for (int i = 0; i < DisplayedOwners.Count; i++)
            {
                int y = WysokoscWiersza * (i + 1);
                if (i == selectedOwnerIndex)
                {
                    g.FillRectangle(Brushes.LightSteelBlue, 0, y, Width, WysokoscWiersza);
                }
                g.DrawLine(Pens.Gainsboro, 0, y, Width, y);
                g.DrawString(DisplayedOwners[i], Font, Brushes.Black, new RectangleF(4, y + 4, SzerokoscNazwy - 8, WysokoscWiersza - 4));
                foreach (Appointment a in model.Appointments)
                {
                    if (a.OwnerKey == DisplayedOwners[i] && a.EndTime >= startDate.Date && a.StartTime <= endDate.Date.AddDays(1))
                    {
                        RectangleF r = Pasek(a, i);
                        g.FillRectangle(Brushes.Orange, r);
                        g.DrawString(a.Subject ?? "", Font, Brushes.Black, r);
                    }
                }
            }
        }

        private Appointment Trafiony(Point p, out int wiersz)
        {
            wiersz = p.Y / WysokoscWiersza - 1;
            if (wiersz < 0 || wiersz >= DisplayedOwners.Count) return null;
            foreach (Appointment a in model.Appointments)
            {
                if (a.OwnerKey == DisplayedOwners[wiersz] && Pasek(a, wiersz).Contains(p)) return a;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int wiersz;
            Trafiony(e.Location, out wiersz);
            if (wiersz >= 0 && wiersz < DisplayedOwners.Count) SelectedOwnerIndex = wiersz;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int wiersz;
            Appointment a = Trafiony(e.Location, out wiersz);
            if (a == podKursorem) return;
            podKursorem = a;
            if (a == null)
            {
                podpowiedz.Hide(this);
                return;
            }
            ToolTipShowing?.Invoke(this, EventArgs.Empty);
            podpowiedz.Show(a.Subject + "\r\n" + a.StartTime.ToString("yyyy-MM-dd HH:mm") + " - " + a.EndTime.ToString("yyyy-MM-dd HH:mm"), this, e.X + 12, e.Y + 12);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }
    }
}
