"""Stand-in for the online translation service, which cannot be reached from here.

python3 stubs/translate_server.py PORT WORDS_XML [--scrape-only]

Serves on 127.0.0.1:PORT as the HTTP proxy that the program is pointed at with
http_proxy=http://127.0.0.1:PORT, so requests arrive with the full URL as their path. The
translation is worked out from the request: the text word by word through WORDS_XML, a word
list in the program's own format, case-insensitively; anything else stays as it is. With
--scrape-only the API answers 404, so that the program falls back to the translation page.
"""
import html
import re
import sys
import xml.etree.ElementTree as ElementTree
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

API_ESCAPES = [('&', '\\u0026amp;'), ("'", '\\u0026#39;'), ('"', '\\u0026quot;'),
               ('<', '\\u003c'), ('>', '\\u003e'), ('=', '\\u003d')]


def load_words(file_name):
    words = {}
    for word in ElementTree.parse(file_name).getroot().findall('word'):
        source, target = word.findtext('source'), word.findtext('target')
        if source is not None and target is not None:
            words.setdefault(source.lower(), target)
    return words


def translate(text, words):
    text = text.replace('&apos;', "'")
    return re.sub(r'<br/>|\w+', lambda m: m.group(0) if m.group(0) == '<br/>' else words.get(m.group(0).lower(), m.group(0)), text)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path.endswith('/ajax/services/language/translate') and not self.server.scrape_only:
            text = translate(query.get('q', [''])[0], self.server.words)
            for plain, escaped in API_ESCAPES:
                text = text.replace(plain, escaped)
            self.answer('application/json', '{"responseData": {"translatedText":"' + text + '"}, "responseDetails": null, "responseStatus": 200}')
        elif url.path.endswith('/translate_t'):
            text = translate(query.get('text', [''])[0], self.server.words)
            self.answer('text/html', '<html><body><h1>Translate</h1><div id=result_box dir="ltr">' + html.escape(text) + '</div></body></html>')
        else:
            self.send_error(404)

    def answer(self, content_type, body):
        data = body.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', content_type + '; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler)
    server.words = load_words(sys.argv[2])
    server.scrape_only = '--scrape-only' in sys.argv[3:]
    server.serve_forever()


if __name__ == '__main__':
    main()
