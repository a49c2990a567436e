using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The classes keep their state in static fields, and every open form is closed as a message box,
// so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GestorTPV.Tests
{
    /// <summary>
    /// Closes every message box that the test shows, so that none waits for a click, and keeps
    /// their captions in Avisos.
    /// </summary>
    public abstract class PruebaConCajas : IDisposable
    {
        protected readonly List<string> Avisos = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        protected PruebaConCajas()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form caja in Application.OpenForms.Cast<Form>().ToList())
                {
                    Avisos.Add(caja.Text);
                    caja.Close();
                }
            };
            timer.Start();
        }

        public virtual void Dispose()
        {
            timer.Dispose();
        }
    }
}
