#!/usr/bin/env python3
"""Stand-in for the public exchange-rate service that clsTipoCambioGometa reads (UrlTipoCambio).

Serves GET /tdc/tdc.json on 127.0.0.1 with the rates and dates given on its command line; it
holds none of its own.

    python3 stubs/tipo_cambio.py PUERTO COMPRA VENTA FECHA_COMPRA FECHA_VENTA
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

puerto, compra, venta, compra_date, venta_date = sys.argv[1:6]
cuerpo = json.dumps({"compra": float(compra), "venta": float(venta),
                     "compra_date": compra_date, "venta_date": venta_date}).encode()


class Tdc(BaseHTTPRequestHandler):
    def do_GET(self):
        if self.path != "/tdc/tdc.json":
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(cuerpo)))
        self.end_headers()
        self.wfile.write(cuerpo)


HTTPServer(("127.0.0.1", int(puerto)), Tdc).serve_forever()
