/*
 * Tests the exchange-rate client by standing up a local HttpListener at the address configured in
 * UrlTipoCambio. It sends one canned JSON reply and then checks the parsed rates or the notice
 * shown. When no server is started, the request fails and the client is expected to report false,
 * zeros and an "Error" notice.
 */
using System;
using System.Configuration;
using System.Net;
using System.Text;
using GestorTPV.Clases;
using Xunit;

namespace GestorTPV.Tests
{
    public class clsTipoCambioGometaTests : PruebaConCajas
    {
        /// <summary>
        /// compra_date and venta_date differ on purpose, so the test can show which of the two
        /// dates becomes the returned fecha.
        /// </summary>
        private const string Tasas = "{\"compra\": 512.35, \"venta\": 518.9, \"compra_date\": \"2026-12-15\", \"venta_date\": \"2026-12-14\"}";

        private readonly HttpListener servicio = new HttpListener();

        /// <summary>
        /// Answers the next request for the address in UrlTipoCambio with the given JSON.
        /// </summary>
        private void Servir(string json)
        {
            string url = ConfigurationManager.AppSettings["UrlTipoCambio"];
            // HttpListener prefixes must end in '/', so the configured URL is cut just after its
            // last slash.
            servicio.Prefixes.Add(url.Substring(0, url.LastIndexOf('/') + 1));
            servicio.Start();
            // Only one context is awaited, so each test can answer a single request.
            servicio.GetContextAsync().ContinueWith(t =>
            {
                byte[] cuerpo = Encoding.UTF8.GetBytes(json);
                t.Result.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
                t.Result.Response.Close();
            });
        }

        public override void Dispose()
        {
            base.Dispose();
            servicio.Close();
        }

        [Fact]
        public void ConsultarConSalida_DevuelveLasTasasYLaFechaDeCompra()
        {
            Servir(Tasas);
            Assert.True(new clsTipoCambioGometa().Consultar(out decimal compra, out decimal venta, out DateTime fecha));
            Assert.Equal(new object[] { 512.35m, 518.9m, new DateTime(2026, 12, 15) }, new object[] { compra, venta, fecha });
            Assert.Empty(Avisos);
        }

        [Fact]
        public void ConsultarConSalida_SinServicio_AvisaYDevuelveCeros()
        {
            // The listener is never started here, so the call has nothing to reach.
            Assert.False(new clsTipoCambioGometa().Consultar(out decimal compra, out decimal venta, out DateTime fecha));
            Assert.Equal(new object[] { 0m, 0m }, new object[] { compra, venta });
            Assert.Equal(new[] { "Error" }, Avisos);
        }

        [Theory]
        [InlineData(true, "Tipo de Cambio Dólar Costa Rica")]
        [InlineData(false, "Error")]
        public void Consultar_MuestraLasTasasOElError(bool responde, string titulo)
        {
            if (responde)
            {
                Servir(Tasas);
            }
            new clsTipoCambioGometa().Consultar();
            Assert.Equal(new[] { titulo }, Avisos);
        }
    }
}
