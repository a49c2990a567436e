/*
 * Requests exchange rates over HTTP from the URL in the UrlTipoCambio app setting and parses the
 * JSON reply into the nested gometa type with Json.NET. One Consultar overload shows the date and
 * the buy and sell rates in a message box. The other returns them through out parameters plus a
 * success flag. Both set the process-wide ServicePointManager.SecurityProtocol before their
 * request, which affects every later request in the process. The two enable different TLS
 * versions.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace GestorTPV.Clases
{
    /// <summary>
    /// Fetches the dollar buy and sell rates from the public gometa service, at the address in the
    /// UrlTipoCambio setting.
    /// </summary>
    public class clsTipoCambioGometa
    {
        /// <summary>
        /// Json.NET maps the reply's keys onto these properties by name. The dates parse into
        /// DateTime.
        /// </summary>
        public class gometa
        {
            public decimal compra { get; set; }
            public decimal venta { get; set; }
            public DateTime compra_date { get; set; }
            public DateTime venta_date { get; set; }
        }

        /// <summary>
        /// Shows the rates to the user and returns nothing. Errors are only displayed, never passed
        /// back.
        /// </summary>
        public void Consultar()
        {
            string strError = "";
            string strResult = "";

            try
            {
                // Forzar TLS 1.0, 1.1 y 1.2
                System.Net.ServicePointManager.SecurityProtocol =
                    System.Net.SecurityProtocolType.Tls |
                    System.Net.SecurityProtocolType.Tls11 |
                    System.Net.SecurityProtocolType.Tls12;

                // A missing setting gives null, which makes WebRequest.Create throw; that error is
                // caught below and shown.
                string strURL = ConfigurationManager.AppSettings["UrlTipoCambio"];

                WebRequest objRequest = WebRequest.Create(strURL);
                // The timeout applies to GetResponse, and expiry throws a WebException that the
                // catch reports.
                objRequest.Timeout = 30000; // 30 segundos

                WebResponse objRespuesta = objRequest.GetResponse();
                using (StreamReader objReaderExchange = new StreamReader(objRespuesta.GetResponseStream()))
                {
                    // Trim removes surrounding whitespace before the text is parsed as JSON.
                    strResult = objReaderExchange.ReadToEnd().Trim();
                }

                // Deserializar el JSON
                var json = JsonConvert.DeserializeObject<gometa>(strResult);

                // The date comes from compra_date as day-month-year, and each rate has two
                // decimals. For example, a rate of 512.3 shows as 512.30.
                string mensaje =
                    $"Fecha: {json.compra_date:dd-MM-yyyy}\n" +
                    $"Compra: {json.compra:0.00}\n" +
                    $"Venta: {json.venta:0.00}";

                MessageBox.Show(mensaje, "Tipo de Cambio Dólar Costa Rica", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The message is kept and shown in finally. On success strError stays empty and no
                // second box appears.
                strError = ex.Message;
            }
            finally
            {
                if (strError != "")
                {
                    MessageBox.Show(strError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// On success, returns true with the parsed rates. On any failure, it shows the error and
        /// returns false with compra and venta 0 and fecha set to the current time.
        /// </summary>
        public bool Consultar(out decimal compra, out decimal venta, out DateTime fecha)
        {
            compra = 0;
            venta = 0;
            // Out values are assigned before the try, so the failure path returns defined values.
            fecha = DateTime.Now;

            try
            {
                // Forzar TLS 1.2
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                // URL de la API
                string strURL = ConfigurationManager.AppSettings["UrlTipoCambio"];

                // Hacer la petición
                WebRequest objRequest = WebRequest.Create(strURL);
                objRequest.Timeout = 30000; // 30 segundos

                WebResponse objRespuesta = objRequest.GetResponse();
                string strResult;
                using (StreamReader objReaderExchange = new StreamReader(objRespuesta.GetResponseStream()))
                {
                    strResult = objReaderExchange.ReadToEnd().Trim();
                }

                // Deserializar JSON
                var json = JsonConvert.DeserializeObject<gometa>(strResult);
                // If the reply parses to null, this line throws and the catch returns false.
                compra = json.compra;
                venta = json.venta;
                // fecha takes the buy rate's date; venta_date is not returned.
                fecha = json.compra_date;

                return true; // Consulta exitosa
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false; // Hubo error
            }
        }


    }
}
