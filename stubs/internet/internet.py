#!/usr/bin/python3
"""Stand-in for the internet WebM talks to: Google sign-in (ClientLogin), Webmaster Tools (GData feeds, GWT-RPC,
report pages and CSV downloads), the search engines Google/Yahoo/Bing/AOL/Ask, toolbar PageRank, Alexa, Compete,
the update server, the licence server (always refuses) and the advert server (no advert), plus the web sites
themselves. It is an HTTP proxy on 127.0.0.1 (CONNECT answered with TLS from a local CA), serving a small world of
sites kept as folders of HTML (world/, copied to state/world/ where FTP uploads land). Every answer is computed from
that world, the accounts file (data/) and its own state (state/). `internet.py ftp PORT` is the FTP server
(pyftpdlib) whose root is state/world. Run with Debian's /usr/bin/python3; see up.sh."""
import collections, csv, email.utils, hashlib, html, html.parser, io, json, math, os, re, secrets, shutil, ssl, sys
import threading, time, traceback, urllib.parse, xml.etree.ElementTree as ET
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
DATA, STATE = os.path.join(HERE, 'data'), os.path.join(HERE, 'state')
WORLD = os.path.join(STATE, 'world')
GT = 'https://www.google.com/webmasters/tools'
NS = ('xmlns="http://www.w3.org/2005/Atom" xmlns:gd="http://schemas.google.com/g/2005" '
      'xmlns:wt="http://schemas.google.com/webmasters/tools/2007" xmlns:openSearch="http://a9.com/-/spec/opensearch/1.1/"')
STOP = set('the and for are but not you your with this that from have has was were will can our out all any its '
           'who what when where which how than then them they their there these those into onto about also more '
           'most some such only own same very just one two per via may off too html http www com org net'.split())
lock = threading.RLock()


class Fail(Exception):
    def __init__(self, status, text):
        super().__init__(text)
        self.status, self.text = status, text


def ans(status, body, ctype='text/html; charset=utf-8', **headers):
    headers['Content-Type'] = ctype
    return status, headers, body.encode() if isinstance(body, str) else body, 0


def load(name, default):
    try:
        with open(name, encoding='utf-8') as f:
            return json.load(f)
    except FileNotFoundError:
        return default


def iso(t=None):
    t = time.time() if t is None else t
    ms = math.ceil(t * 1000) / 1000
    return datetime.fromtimestamp(ms, timezone.utc).strftime('%Y-%m-%dT%H:%M:%S.') + '%03dZ' % (round(ms * 1000) % 1000)


def params(query):
    return {k.strip(): v for k, v in urllib.parse.parse_qsl(query, keep_blank_values=True)}


# ---------------------------------------------------------------- the world: sites kept as folders of HTML
class Page(html.parser.HTMLParser):
    def __init__(self, body):
        super().__init__(convert_charrefs=True)
        self.title, self.parts, self.links, self.meta, self.skip, self.in_title = '', [], [], {}, 0, False
        self.feed(body.decode('utf-8', 'replace'))
        self.text = ' '.join(' '.join(self.parts).split())

    def handle_starttag(self, tag, attrs):
        a = dict(attrs)
        if tag in ('script', 'style'):
            self.skip += 1
        elif tag == 'title':
            self.in_title = True
        elif tag == 'a' and a.get('href'):
            self.links.append(a['href'].strip())
        elif tag == 'meta' and (a.get('name') or a.get('http-equiv')):
            self.meta[(a.get('name') or a.get('http-equiv')).lower()] = a.get('content') or ''

    def handle_endtag(self, tag):
        if tag in ('script', 'style') and self.skip:
            self.skip -= 1
        elif tag == 'title':
            self.in_title = False

    def handle_data(self, data):
        if self.in_title:
            self.title += data
        elif not self.skip:
            self.parts.append(data)


class Resp:
    def __init__(self, status, body=b'', ctype='text/html; charset=utf-8', location=None, mtime=None, delay=0):
        self.status, self.body, self.ctype, self.location, self.mtime, self.delay = status, body, ctype, location, mtime, delay


def world_hosts():
    return sorted(h for h in os.listdir(WORLD) if os.path.isdir(os.path.join(WORLD, h)))


def fetch(url):
    """One GET of url from the world, without following redirects. Status 0: the host does not exist."""
    u = urllib.parse.urlsplit(url)
    host, path = (u.hostname or '').lower(), u.path or '/'
    root = os.path.join(WORLD, host)
    if not host or not os.path.isdir(root):
        if host and os.path.isdir(os.path.join(WORLD, 'www.' + host)):
            return Resp(301, b'<html><head><title>Moved</title></head><body>Moved</body></html>',
                        location='http://www.%s%s%s' % (host, path, '?' + u.query if u.query else ''))
        return Resp(0)
    fs = os.path.normpath(os.path.join(root, urllib.parse.unquote(path).lstrip('/')))
    if fs != root and not fs.startswith(root + os.sep):
        return Resp(404, b'<html><head><title>Not Found</title></head><body>Not Found</body></html>')
    if os.path.isdir(fs):
        if not path.endswith('/'):
            return Resp(301, b'<html><head><title>Moved</title></head><body>Moved</body></html>',
                        location='http://%s%s/' % (host, path))
        fs = os.path.join(fs, 'index.html')
    if not os.path.isfile(fs):
        return Resp(404, b'<html><head><title>404 Not Found</title></head><body><h1>Not Found</h1>'
                    b'<p>The requested URL was not found on this server.</p></body></html>')
    with open(fs, 'rb') as f:
        body = f.read()
    ext = os.path.splitext(fs)[1].lower()
    ctype = {'.html': 'text/html; charset=utf-8', '.htm': 'text/html; charset=utf-8', '.xml': 'application/xml',
             '.txt': 'text/plain; charset=utf-8', '.png': 'image/png', '.gif': 'image/gif'}.get(ext, 'application/octet-stream')
    m = re.search(rb'<meta\s+http-equiv="x-delay"\s+content="(\d+)"', body) if ext in ('.html', '.htm') else None
    return Resp(200, body, ctype, mtime=os.path.getmtime(fs), delay=int(m.group(1)) if m else 0)


def follow(url):
    """GET url following redirects: (final url, Resp)."""
    r = fetch(url)
    for _ in range(5):
        if r.status not in (301, 302):
            break
        url = urllib.parse.urljoin(url, r.location)
        r = fetch(url)
    return url, r


def hostof(url):
    return (urllib.parse.urlsplit(url).hostname or '').lower()


def site_host(url):
    """The world site a URL or host belongs to (bare host -> www.host), or None."""
    if '//' not in url:
        url = 'http://' + url
    h = hostof(url)
    for c in (h, 'www.' + h):
        if c and os.path.isdir(os.path.join(WORLD, c)):
            return c
    return None


def stem(w):
    if len(w) > 4 and w.endswith('ies'):
        return w[:-3] + 'y'
    return w[:-1] if len(w) > 3 and w.endswith('s') and not w.endswith('ss') else w


def words(text):
    return [w for w in re.findall(r'[a-z][a-z0-9]+', text.lower()) if len(w) > 2 and w not in STOP]


_world = {'key': None}


def world():
    """The crawled world: pages reachable from each site's home page, every link seen, PageRank. Rebuilt when files change."""
    key = []
    for d, _, files in os.walk(WORLD):
        key += [(d, f, os.stat(os.path.join(d, f)).st_mtime_ns) for f in files]
    key = hash(tuple(sorted(key)))
    with lock:
        if _world['key'] == key:
            return _world
        pages, links, memo = {}, [], {}

        def res(u):  # a folder's index.html is the folder's own URL
            if u not in memo:
                f, r = follow(u)
                memo[u] = (f[:-10] if f.endswith('/index.html') and r.status == 200 else f), r
            return memo[u]
        for host in world_hosts():
            queue, seen = ['http://%s/' % host], set()
            while queue and len(seen) < 500:
                final, r = res(queue.pop(0))
                if final in seen or r.status != 200 or hostof(final) != host or not r.ctype.startswith('text/html'):
                    continue
                seen.add(final)
                p = Page(r.body)
                for href in p.links:
                    a = urllib.parse.urldefrag(urllib.parse.urljoin(final, href))[0]
                    if urllib.parse.urlsplit(a).scheme in ('http', 'https'):
                        f2, r2 = res(a)
                        links.append((final, a, f2, r2.status))
                        queue.append(f2)
                forms = collections.Counter(words(p.text))
                pages[final] = {'host': host, 'title': ' '.join(p.title.split()) or final, 'text': p.text,
                                'forms': forms, 'stems': collections.Counter(stem(w) for w in forms.elements()),
                                'tstems': collections.Counter(stem(w) for w in words(p.title)), 'mtime': r.mtime}
        n, d = len(pages) or 1, 0.85
        out = {u: [f for (fr, _, f, s) in links if fr == u and f in pages] for u in pages}
        pr = {u: 1.0 / n for u in pages}
        for _ in range(50):
            new = {u: (1 - d) / n for u in pages}
            for u, ts in out.items():
                for t in (ts or list(pages)):
                    new[t] += d * pr[u] / (len(ts) or n)
            pr = new
        for u in pages:
            pages[u]['pr'] = pr[u]
        _world.update(key=key, pages=pages, links=links, maxpr=max(pr.values() or [1]))
        return _world


# ---------------------------------------------------------------- state: accounts, tokens, sites, messages, logs
def accounts():
    return load(os.path.join(DATA, 'accounts.json'), {})


_state, TOKENS = {}, {}  # TOKENS: report security tokens -> (account, report, site, expiry)


def state():
    st = _state.get('s')
    if st is None:
        st = _state['s'] = load(os.path.join(STATE, 'gwt.json'), {'tokens': {}, 'accounts': {}, 'ranks': {}})
    return st


def save():
    tmp = os.path.join(STATE, 'gwt.json.tmp')
    with open(tmp, 'w', encoding='utf-8') as f:
        json.dump(state(), f, indent=1)
    os.replace(tmp, os.path.join(STATE, 'gwt.json'))


def note(acc, subject, body):
    acc['next'] += 1
    acc['messages'].append({'id': str(acc['next']), 'subject': subject, 'body': body, 'date': iso(), 'read': False})


def norm_site(s):
    s = s.strip()
    if '//' not in s:
        s = 'http://' + s
    u = urllib.parse.urlsplit(s)
    return '%s://%s%s' % (u.scheme.lower(), (u.netloc or '').lower(), u.path if u.path.endswith('/') else u.path + '/')


def account(email):
    """The state of a Google account, created from data/accounts.json on first use."""
    st = state()
    if email not in st['accounts']:
        acc = st['accounts'][email] = {'sites': {}, 'messages': [], 'next': 0}
        note(acc, 'Welcome to Webmaster Tools', 'Add your sites and verify that you own them to see their data.')
        a = next(a for a in accounts().get('google', []) if a['email'].lower() == email)
        for s in a.get('sites', []):
            add_site(acc, norm_site(s['site']), s.get('verified', False))
        save()
    return st['accounts'][email]


def add_site(acc, title, verified=False):
    acc['sites'][title] = {'verified': verified, 'v': 1, 'added': iso(), 'method': 'metatag' if verified else None, 'sitemaps': {}}
    note(acc, 'New site added: ' + title, 'The site %s was added to your account.' % title)


def vtokens(email, title):
    h = hashlib.sha256(('%s|%s' % (email, title)).encode()).hexdigest()
    return 'google%s.html' % h[:16], h[16:56]


def search_log(entry):
    with lock, open(os.path.join(STATE, 'searchlog.jsonl'), 'a', encoding='utf-8') as f:
        f.write(json.dumps(entry) + '\n')


def read_log():
    try:
        with open(os.path.join(STATE, 'searchlog.jsonl'), encoding='utf-8') as f:
            return [json.loads(line) for line in f if line.strip()]
    except FileNotFoundError:
        return []


def init_state():
    """Seeds state/ from world/ and data/: the served copy of the world and the replayed search history."""
    os.makedirs(WORLD, exist_ok=True)
    for d, _, files in os.walk(os.path.join(HERE, 'world')):
        rel = os.path.relpath(d, os.path.join(HERE, 'world'))
        os.makedirs(os.path.join(WORLD, rel), exist_ok=True)
        for f in files:
            if not os.path.exists(os.path.join(WORLD, rel, f)):
                shutil.copy2(os.path.join(d, f), os.path.join(WORLD, rel, f))
    if not os.path.exists(os.path.join(STATE, 'searchlog.jsonl')):
        open(os.path.join(STATE, 'searchlog.jsonl'), 'w').close()
        with open(os.path.join(DATA, 'searches.txt'), encoding='utf-8') as f:
            for line in f:
                w = line.split('#')[0].split()
                if len(w) >= 3:
                    t = time.time() - int(w[0]) * 86400
                    click = int(w[-1]) if len(w) > 4 and w[-2] == 'click' else 0
                    q = ' '.join(w[2:-2] if click else w[2:])
                    shown = do_search(w[1], q, 0, t)
                    if click and len(shown) >= click:
                        search_log({'t': t + 30, 'engine': w[1], 'q': q, 'click': shown[click - 1]})


# ---------------------------------------------------------------- search engines
ENGINES = {'google': (2, 3), 'yahoo': (1, 5), 'bing': (1, 2), 'aol': (2, 3), 'ask': (0, 4)}  # PR weight, title weight


def do_search(engine, query, offset, t=None, size=10):
    """Ranks the world's pages for the query (every word must occur), logs the shown page, returns its URLs."""
    w, (prw, tw) = world(), ENGINES[engine]
    q = [stem(x) for x in words(query)]
    hits = []
    for url, p in w['pages'].items():
        if q and all(p['stems'][x] or p['tstems'][x] for x in q):
            score = sum(p['stems'][x] + tw * p['tstems'][x] for x in q) * (1 + prw * p['pr'] / w['maxpr'])
            hits.append((-score, url))
    ranked = [u for _, u in sorted(hits)]
    shown = ranked[offset:offset + size]
    search_log({'t': time.time() if t is None else t, 'engine': engine, 'q': ' '.join(query.lower().split()),
                'shown': [[u, offset + i + 1] for i, u in enumerate(shown)], 'total': len(ranked)})
    return shown


def snippet(p, query):
    text, q = p['text'], words(query)
    i = min([text.lower().find(x) for x in q if text.lower().find(x) >= 0] or [0])
    return html.escape(text[max(0, i - 60):i + 100])


def serp(req, engine):
    q = params(req.query)
    query = q.get('p' if engine == 'yahoo' else 'q', '')
    num = lambda k, default: int(q.get(k) or default) if (q.get(k) or str(default)).isdigit() else default
    offset = {'google': lambda: num('start', 0), 'yahoo': lambda: num('b', 1) - 1, 'bing': lambda: num('first', 1) - 1,
              'aol': lambda: (max(num('page', 1), 1) - 1) * 10, 'ask': lambda: (max(num('page', 1), 1) - 1) * 10}[engine]()
    shown = do_search(engine, query, max(offset, 0))
    pages, qh, items = world()['pages'], html.escape(query), []
    for url in shown:
        p, disp = pages[url], url.split('://', 1)[1]
        t, s = html.escape(p['title']), snippet(p, query)
        items.append({
            'google': '<li class="g"><h3 class="r"><a href="/url?q=%s&amp;sa=U&amp;kw=%s">%s</a></h3><div class="s">%s<br><cite>%s</cite></div></li>'
                      % (url, urllib.parse.quote(query), t, s, disp),
            'yahoo': '<li><div class="res"><h3><a class="yschttl" href="%s">%s</a></h3><div class="abstr">%s</div><span class=url>%s</span></div></li>\n' % (url, t, s, disp),
            'bing': '<li class="sa_wr"><div class="sb_tlst"><h3><a href="%s">%s</a></h3></div><p>%s</p><cite>%s</cite></li>\n' % (url, t, s, disp),
            'aol': '<li><h3 class="hac">\n<a rel="f:url" class="find" target=\'_blank\'\nhref="%s">%s</a></h3><p>%s</p><span class="durl">%s</span></li>\n' % (url, t, s, disp),
            'ask': '<div class="wresult"><a class="title" href="%s">%s</a><p class="abstract">%s</p><span class="txt3 attrib">%s</span></div>\n' % (url, t, s, disp),
        }[engine])
    name = {'google': 'Google Search', 'yahoo': 'Yahoo! Search Results', 'bing': 'Bing', 'aol': 'AOL Search', 'ask': 'Ask.com Search'}[engine]
    body = ''.join(items)
    if engine == 'google':
        body = '<div id="ires"><ol>%s</ol></div>' % body
    else:
        body = '<div id="results">\n%s</div>' % body
    return ans(200, '<!DOCTYPE html>\n<html><head><title>%s - %s</title></head><body><form action="search"><input name="q" value="%s"></form>\n%s\n'
               '<div id="foot">%d results shown</div></body></html>\n' % (qh, name, qh, body, len(shown)))


# ---------------------------------------------------------------- sign-in and Webmaster Tools
def client_login(req):
    q = params(req.query)
    if req.body and 'form-urlencoded' in req.headers.get('Content-Type', ''):
        q.update(params(req.body.decode('utf-8', 'replace')))
    email, pw = q.get('Email', '').strip().lower(), q.get('Passwd', '')
    if not any(a['email'].lower() == email and a['password'] == pw for a in accounts().get('google', [])):
        return ans(403, 'Error=BadAuthentication\n', 'text/plain')
    sid, lsid, auth = (secrets.token_hex(n) for n in (24, 24, 40))
    with lock:
        account(email)
        state()['tokens'][auth] = email
        save()
    return ans(200, 'SID=%s\nLSID=%s\nAuth=%s\n' % (sid, lsid, auth), 'text/plain')


def site_entry(email, title, s):
    vfile, vmeta = vtokens(email, title)
    sid = urllib.parse.quote(title, safe='')
    etag = hashlib.md5(('%s%d' % (title, s['v'])).encode()).hexdigest()[:12]
    return ('<entry %s gd:etag=\'W/"%s"\'><id>%s/feeds/sites/%s</id><updated>%s</updated>'
            '<category scheme="http://schemas.google.com/g/2005#kind" term="http://schemas.google.com/webmasters/tools/2007#site-info"/>'
            '<title type="text">%s</title><content src="%s"/>'
            '<link rel="edit" type="application/atom+xml" href="%s/feeds/sites/%s"/>'
            '<link rel="http://schemas.google.com/webmasters/tools/2007#sitemaps" type="application/atom+xml" href="%s/feeds/%s/sitemaps/"/>'
            '<wt:verified>%s</wt:verified>'
            '<wt:verification-method type="metatag" in-use="%s">%s</wt:verification-method>'
            '<wt:verification-method type="htmlpage" in-use="%s">%s</wt:verification-method></entry>'
            % (NS, etag, GT, sid, s['added'], html.escape(title), html.escape(title), GT, sid, GT, sid,
               'true' if s['verified'] else 'false', str(s['method'] == 'metatag').lower(),
               html.escape('<meta name="google-site-verification" content="%s" />' % vmeta),
               str(s['method'] == 'htmlpage').lower(), vfile))


def sitemap_entry(title, url, m):
    sid = urllib.parse.quote(title, safe='')
    return ('<entry %s gd:etag=\'W/"%s"\'><id>%s/feeds/%s/sitemaps/%s</id><updated>%s</updated>'
            '<category scheme="http://schemas.google.com/g/2005#kind" term="http://schemas.google.com/webmasters/tools/2007#sitemap-regular"/>'
            '<title type="text">%s</title><link rel="edit" type="application/atom+xml" href="%s/feeds/%s/sitemaps/%s"/>'
            '<wt:sitemap-type>%s</wt:sitemap-type><wt:sitemap-status>%s</wt:sitemap-status>'
            '<wt:sitemap-last-downloaded>%s</wt:sitemap-last-downloaded><wt:sitemap-url-count>%d</wt:sitemap-url-count></entry>'
            % (NS, hashlib.md5((url + m['updated']).encode()).hexdigest()[:12], GT, sid, urllib.parse.quote(url, safe=''),
               m['updated'], html.escape(url), GT, sid, urllib.parse.quote(url, safe=''), m['type'],
               'Valid' if not m['errors'] else 'Errors', m['updated'], m['count']))


def message_entry(m):
    href = '%s/feeds/messages/%s' % (GT, m['id'])
    return ('<entry %s gd:etag=\'W/"m%s%d"\'><id>%s</id><updated>%s</updated><title type="text">%s</title>'
            '<link rel="edit" type="application/atom+xml" href="%s"/><wt:subject subject="%s">%s</wt:subject>'
            '<wt:body>%s</wt:body><wt:date>%s</wt:date><wt:read>%s</wt:read><wt:language>en</wt:language></entry>'
            % (NS, m['id'], m['read'], href, m['date'], html.escape(m['subject']), href, html.escape(m['subject']),
               html.escape(m['subject']), html.escape(m['body']), m['date'], str(m['read']).lower()))


def feed(fid, title, entries):
    return ans(200, "<?xml version='1.0' encoding='UTF-8'?>\n<feed %s><id>%s</id><updated>%s</updated><title>%s</title>"
                    '<openSearch:totalResults>%d</openSearch:totalResults>%s</feed>'
               % (NS, fid, iso(), title, len(entries), ''.join(entries)), 'application/atom+xml; charset=UTF-8')


def entry(body, status=200):
    return ans(status, "<?xml version='1.0' encoding='UTF-8'?>\n" + body, 'application/atom+xml; charset=UTF-8')


def unq(s):
    return urllib.parse.unquote(urllib.parse.unquote(s))


def my_site(acc, title, verified=True):
    s = acc['sites'].get(norm_site(title)) if title else None
    if not s:
        raise Fail(403, 'You do not have permission to access this site: %s' % title)
    if verified and not s['verified']:
        raise Fail(403, 'Site not verified: %s' % title)
    return norm_site(title), s


def verify(email, title, method):
    vfile, vmeta = vtokens(email, title)
    if method == 'htmlpage':
        _, r = follow(title + vfile)
        return r.status == 200 and ('google-site-verification: ' + vfile).encode() in r.body
    _, r = follow(title)
    return r.status == 200 and r.ctype.startswith('text/html') and Page(r.body).meta.get('google-site-verification') == vmeta


def process_sitemap(title, url, kind):
    final, r = follow(url)
    m = {'type': kind, 'updated': iso(), 'count': 0, 'errors': 0, 'warnings': 0, 'urls': []}
    try:
        if r.status != 200:
            raise ValueError('HTTP %d' % r.status)
        m['urls'] = [e.text.strip() for e in ET.fromstring(r.body).iter() if e.tag.split('}')[-1] == 'loc' and e.text]
    except (ValueError, ET.ParseError) as ex:
        m['errors'], m['problem'] = 1, 'The sitemap could not be read (%s).' % ex
    m['count'] = len(m['urls'])
    m['warnings'] = sum(1 for u in m['urls'] if not u.startswith(title))
    return m


def token_page(email, kind, raw_site, title, extra=''):
    tok = secrets.token_hex(16)
    TOKENS[tok] = (email, kind, title, time.time() + 3600)
    return ans(200, "<html><head><title>Webmaster Tools - %s</title></head><body><h1>%s</h1><p>%s</p>"
                    "<script>var u=\"/webmasters/tools/%s-dl?hl\\x3den\\x26siteUrl\\x3d%s\\x26security_token\\x3d%s%s\";</script>"
                    "<a href=\"#\" onclick=\"location=u\">Download this table</a></body></html>"
               % (kind, kind, html.escape(title), kind, raw_site, tok, extra))


def csv_text(header, rows):
    f = io.StringIO()
    w = csv.writer(f, lineterminator='\n')
    w.writerow(header)
    w.writerows(rows)
    return ans(200, f.getvalue(), 'text/csv; charset=utf-8')


def day(t):
    return datetime.fromtimestamp(t).strftime('%Y-%m-%d')


def report(kind, title, acc, q):
    w, host = world(), hostof(title)
    if kind == 'sitemaps':
        rows = []
        for url, m in acc['sites'][title]['sitemaps'].items():
            ok = sum(1 for u in m['urls'] if u.startswith(title) and follow(u)[1].status == 200)
            d = m['updated'][:10]
            rows.append([url, 'Sitemap', d, d, 'Yes', m['warnings'], m['errors'], m['count'], ok, 0, 0, 0, 0, 0, 0])
        return csv_text(['Sitemap', 'Type', 'Processed', 'Submitted', 'Submitted by me', 'Number of warnings', 'Number of errors',
                         'Submitted Web', 'Indexed Web', 'Submitted Images', 'Indexed Images', 'Submitted Video', 'Indexed Video',
                         'Submitted News', 'Indexed News'], rows)
    if kind == 'content-words':
        groups = collections.defaultdict(lambda: [collections.Counter(), collections.Counter()])
        for url, p in w['pages'].items():
            if p['host'] == host:
                for form, n in p['forms'].items():
                    g = groups[stem(form)]
                    g[0][form] += n
                    g[1][url] += n
        rows = sorted(([g[0].most_common(1)[0][0], sum(g[0].values()), ', '.join(sorted(g[0])),
                        ' '.join(u for u, _ in g[1].most_common(3))] for g in groups.values()), key=lambda r: (-r[1], r[0]))
        return csv_text(['Keyword', 'Occurrences', 'Variants encountered', 'Top URLs'], rows[:200])
    if kind == 'external-links-domain':
        doms = collections.defaultdict(lambda: [0, set()])
        for fr, _, to, st in w['links']:
            if st == 200 and hostof(to) == host and hostof(fr) != host:
                doms[hostof(fr)][0] += 1
                doms[hostof(fr)][1].add(to)
        rows = sorted(([d, n, len(pgs)] for d, (n, pgs) in doms.items()), key=lambda r: (-r[1], r[0]))
        return csv_text(['Domains', 'Links', 'Linked pages'], rows)
    if kind == 'crawl-errors':
        errs = {}
        found = [(a, st, w['pages'].get(fr, {}).get('mtime') or time.time()) for fr, a, _, st in w['links']]
        for m in acc['sites'][title]['sitemaps'].values():
            t = datetime.strptime(m['updated'][:19], '%Y-%m-%dT%H:%M:%S').replace(tzinfo=timezone.utc).timestamp()
            found += [(u, follow(u)[1].status, t) for u in m['urls']]
        for url, st, t in found:
            if site_host(url) == host and st != 200 and (url not in errs or t < errs[url][2]):
                errs[url] = (url, st, t)
        rows = [[u, '%d (%s)' % (st, 'Not found' if st == 404 else 'Error'), '', day(t), 'Not found' if st == 404 else 'HTTP error']
                for u, st, t in sorted(errs.values())]
        return csv_text(['URL', 'Response Code', 'News Error', 'Detected', 'Category'], rows)
    if kind == 'top-search-queries':
        def dt(k, default):
            try:
                return datetime.strptime(q.get(k, ''), '%Y%m%d')
            except ValueError:
                return default
        de = dt('de', datetime.now().replace(hour=0, minute=0, second=0, microsecond=0))
        db = dt('db', de - timedelta(days=30))
        cur, prev = stats(title, db, de), stats(title, db - (de - db) - timedelta(days=1), db - timedelta(days=1))
        rows = []
        for query, (imp, clk, pos) in sorted(cur.items(), key=lambda kv: (-kv[1][0], kv[0])):
            p = prev.get(query)
            pct = lambda a, b: '-' if not b else '%+d%%' % round((a - b) * 100.0 / b)
            ctr = lambda i, c: c * 100.0 / i if i else 0
            rows.append([query, imp, pct(imp, p and p[0]), clk, pct(clk, p and p[1]), '%d%%' % round(ctr(imp, clk)),
                         pct(ctr(imp, clk), p and ctr(p[0], p[1])), '%.1f' % (sum(pos) / len(pos)),
                         '%+.1f' % (sum(p[2]) / len(p[2]) - sum(pos) / len(pos)) if p and p[2] else '-'])
        return csv_text(['Query', 'Impressions', 'Change', 'Clicks', 'Change', 'CTR', 'Change', 'Avg. position', 'Change'], rows)
    raise Fail(404, 'No such report')


def stats(title, first, last):
    """Google impressions, clicks and positions of the site per query, for searches logged from day first to day last."""
    host, out = hostof(title), {}
    lo, hi = first.timestamp(), (last + timedelta(days=1)).timestamp()
    for e in read_log():
        if e['engine'] != 'google' or not lo <= e['t'] < hi:
            continue
        if 'click' in e:
            if site_host(e['click']) == host and e['q'] in out:
                out[e['q']][1] += 1
            continue
        ranks = [r for u, r in e['shown'] if hostof(u) == host]
        if ranks:
            o = out.setdefault(e['q'], [0, 0, []])
            o[0] += 1
            o[2].append(min(ranks))
    return {k: tuple(v) for k, v in out.items()}


def webmaster_tools(req):
    m = re.match(r'GoogleLogin\s+auth=(\S+)', req.headers.get('Authorization', ''))
    email = m and state()['tokens'].get(m.group(1))
    if not email:
        return ans(401, 'Error=Unauthorized\n', 'text/plain')
    acc, path, meth = account(email), req.path[len('/webmasters/tools'):], req.method
    q, raw = params(req.query), (re.search(r'(?:^|&)siteUrl=([^&]*)', req.query) or [None, ''])[1]
    if path == '/feeds/sites/' and meth == 'GET':
        return feed(GT + '/feeds/sites/', 'Sites', [site_entry(email, t, s) for t, s in acc['sites'].items()])
    if path == '/feeds/sites/' and meth == 'POST':
        src = re.search(r'<(?:\w+:)?content[^>]*\ssrc=["\']([^"\']+)', req.text())
        if not src:
            raise Fail(400, 'No site URL in entry')
        title = norm_site(html.unescape(src.group(1)))
        if not hostof(title):
            raise Fail(400, 'Invalid site URL: ' + title)
        if title in acc['sites']:
            raise Fail(409, 'Site already exists: ' + title)
        add_site(acc, title)
        save()
        return entry(site_entry(email, title, acc['sites'][title]), 201)
    if path.startswith('/feeds/sites/'):
        title, s = my_site(acc, unq(path[len('/feeds/sites/'):]), False)
        if meth == 'DELETE':
            del acc['sites'][title]
            save()
            return ans(200, '')
        if meth == 'PUT':
            vm = re.search(r'verification-method[^>]*type=["\'](\w+)', req.text())
            if vm and vm.group(1) in ('htmlpage', 'metatag'):
                if verify(email, title, vm.group(1)):
                    if not s['verified']:
                        note(acc, 'Ownership verified for ' + title, 'You are now a verified owner of %s (%s method).' % (title, vm.group(1)))
                    s.update(verified=True, method=vm.group(1))
                else:
                    note(acc, 'Verification failed for ' + title, 'The %s verification token for %s was not found on the site.' % (vm.group(1), title))
                s['v'] += 1
                save()
        return entry(site_entry(email, title, s))
    if path == '/feeds/messages/' and meth == 'GET':
        return feed(GT + '/feeds/messages/', 'Messages', [message_entry(x) for x in reversed(acc['messages'])])
    if path.startswith('/feeds/messages/'):
        msg = next((x for x in acc['messages'] if x['id'] == path.split('/')[-1]), None)
        if not msg:
            raise Fail(404, 'No such message')
        if meth == 'DELETE':
            acc['messages'].remove(msg)
        elif meth == 'PUT':
            r = re.search(r'<wt:read>\s*(\w+)\s*</wt:read>', req.text())
            msg['read'] = bool(r) and r.group(1).lower() == 'true'
        save()
        return ans(200, '') if meth == 'DELETE' else entry(message_entry(msg))
    sm = re.match(r'/feeds/(.+?)/sitemaps/(.*)$', path)
    if sm:
        title, s = my_site(acc, unq(sm.group(1)))
        if meth == 'POST':
            body = req.text()
            url = html.unescape((re.search(r'<(?:\w+:)?id>\s*([^<]+?)\s*</', body) or [None, ''])[1])
            kind = (re.search(r'sitemap-type>\s*(\w+)', body) or [None, 'WEB'])[1]
            if not url.startswith(title):
                raise Fail(400, 'The sitemap must be on the site %s' % title)
            m = s['sitemaps'][url] = process_sitemap(title, url, kind)
            note(acc, 'Sitemap processed for ' + title, m.get('problem') or 'The sitemap %s was processed: %d URLs, %d warnings.'
                 % (url, m['count'], m['warnings']))
            save()
            return entry(sitemap_entry(title, url, m), 201)
        if meth == 'DELETE':
            if not s['sitemaps'].pop(unq(sm.group(2)), None):
                raise Fail(404, 'No such sitemap')
            save()
            return ans(200, '')
        return feed('%s/feeds/%s/sitemaps/' % (GT, sm.group(1)), 'Sitemaps', [sitemap_entry(title, u, x) for u, x in s['sitemaps'].items()])
    if path.startswith('/gwt/') and meth == 'POST':
        f = req.text().split('|')
        table = f[3:3 + int(f[2])] if len(f) > 3 and f[2].isdigit() else []
        try:
            title, s = my_site(acc, table[9] if len(table) > 9 else '')
        except Fail as ex:
            return ans(200, '//EX[2,1,["com.google.gwt.user.client.rpc.SerializationException/2836333220","%s"],0,7]' % ex.text, 'application/json')
        if table[3] == 'getDataForMainPage':
            tok = secrets.token_hex(16)
            TOKENS[tok] = (email, 'sitemaps', title, time.time() + 3600)
            return ans(200, '//OK[["%s/sitemaps-dl?hl=en&siteUrl=%s&security_token=%s"],0,7]' % (GT, table[9], tok), 'application/json')
        if table[3] == 'bulkDeleteSitemaps':
            gone = [u for u in table[13:] if s['sitemaps'].pop(u, None)]
            save()
            if gone:
                return ans(200, '//OK[[],0,7]', 'application/json')
            return ans(200, '//EX[2,1,["java.lang.IllegalArgumentException/1755012560","No such sitemap"],0,7]', 'application/json')
        raise Fail(400, 'Unknown service method')
    pages = {'/keywords': 'content-words', '/external-links-domain': 'external-links-domain', '/crawl-errors': 'crawl-errors',
             '/top-search-queries': 'top-search-queries'}
    if path in pages:
        title, _ = my_site(acc, urllib.parse.unquote(raw))
        extra = '\\x26prop\\x3dALL\\x26region\\x26db\\x3d%s\\x26de\\x3d%s' % (q.get('db', ''), q.get('de', '')) if path == '/top-search-queries' else ''
        return token_page(email, pages[path], raw, title, extra)
    if path.endswith('-dl'):
        t = TOKENS.get(q.get('security_token', ''))
        title, _ = my_site(acc, q.get('siteUrl', ''))
        if not t or t[0] != email or t[1] != path[1:-3] or t[2] != title or t[3] < time.time():
            raise Fail(403, 'Invalid security token')
        return report(t[1], title, acc, q)
    raise Fail(404, 'Not found')


# ---------------------------------------------------------------- PageRank, Alexa, Compete, update, licence
def ranks(kind, host):
    """Rank of a world site among all sites (1 = best) and the rank it had before the last change."""
    w = world()
    score = collections.Counter()
    for p in w['pages'].values():
        score[p['host']] += p['pr']
    if kind == 'compete':
        since, visits = time.time() - 30 * 86400, collections.Counter()
        for e in read_log():
            if e['t'] >= since:
                for u in ([e['click']] * 5 if 'click' in e else [u for u, _ in e['shown']]):
                    visits[site_host(u)] += 1
        score = {h: (visits[h], score[h]) for h in score}
    order = sorted(score, key=lambda h: (score[h], h), reverse=True)
    rank = order.index(host) + 1
    with lock:
        rk = state()['ranks'].setdefault(kind, {})
        old = rk.get(host, [rank, rank])
        if old[0] != rank:
            rk[host] = [rank, old[0]]
            save()
        elif host not in rk:
            rk[host] = old
            save()
        return rank, rk[host][1]


def toolbar(req):
    info = params(req.query).get('q', '')
    if req.path != '/tbr' or not info.startswith('info:'):
        return ans(400, 'Bad request', 'text/plain')
    url = info[5:] if '//' in info else 'http://' + info[5:]
    final, r = follow(url)
    w = world()
    p = w['pages'].get(final)
    if not p:
        return ans(200, '', 'text/plain')
    return ans(200, 'Rank_1:1:%d\n' % round(10 * p['pr'] / w['maxpr']), 'text/plain')


def alexa(req):
    url = params(req.query).get('url', '')
    # The service answers with ranks only for its client parameter, cli=10, named exactly.
    host = site_host(url) if url and dict(urllib.parse.parse_qsl(req.query)).get('cli') == '10' else None
    bare = (host or url)[4:] if (host or url).startswith('www.') else (host or url)
    sd = '<SD/>'
    if host:
        rank, prev = ranks('alexa', host)
        sd = ('<SD TITLE="A" FLAGS="" HOST="%s"><TITLE TEXT="%s"/></SD><SD><POPULARITY URL="%s/" TEXT="%d" SOURCE="panel"/>'
              '<REACH RANK="%d"/><RANK DELTA="%+d"/></SD>' % (bare, html.escape(world()['pages'].get('http://%s/' % host, {}).get('title', host)),
                                                               bare, rank, rank, rank - prev))
    return ans(200, '<?xml version="1.0" encoding="UTF-8"?>\n<ALEXA VER="0.9" URL="%s/" HOME="0" AID="=">%s</ALEXA>' % (html.escape(bare), sd),
               'text/xml')


def compete(req):
    name = req.path.strip('/').split('/')[0].lower()
    host = site_host(name) if name else None
    if not host:
        return ans(200, '<html><head><title>Compete</title></head><body><p>No data for %s.</p></body></html>' % html.escape(name))
    rank, prev = ranks('compete', host)
    move = '<span class="delta-positive move">%d</span>' % (prev - rank) if prev >= rank else '<span class="delta-negative move">%d</span>' % (rank - prev)
    return ans(200, '<html><head><title>%s - Site Analytics - Compete</title></head><body><h1>%s</h1><div class="rank">'
                    '<h3>Rank <span class="note">(by UVs)</span></h3>\n<h4>#%s</h4>\n<ul><li class="m2m">Month to month: %s</li></ul></div></body></html>'
               % (name, name, format(rank, ','), move))


def updates(req):
    rel = load(os.path.join(DATA, 'release.json'), {})
    if req.path == '/updates/seoWebM.xml':
        return ans(200, '<?xml version="1.0" encoding="utf-8"?>\n<update><latest_version>%s</latest_version><downloadlink>%s</downloadlink>'
                        '<info>%s</info></update>' % tuple(html.escape(rel.get(k, '')) for k in ('latest_version', 'downloadlink', 'info')), 'text/xml')
    if req.path == '/download.html':
        return ans(200, '<html><head><title>WebM %s</title></head><body><h1>WebM %s</h1><p>%s</p></body></html>'
                   % (html.escape(rel.get('latest_version', '')), html.escape(rel.get('latest_version', '')), html.escape(rel.get('info', ''))))
    raise Fail(404, 'Not found')


def licensing(req):
    if req.path == '/lic.php':
        return ans(200, '<?xml version="1.0" encoding="utf-8"?>\n<license><result>invalid</result><validity></validity><type></type>'
                        '<message>This serial number is not valid.</message></license>', 'text/xml')
    if req.path == '/advert.php':
        return ans(200, '<?xml version="1.0" encoding="utf-8"?>\n<advert></advert>', 'text/xml')
    raise Fail(404, 'Not found')


def google(req):
    if req.path == '/accounts/ClientLogin':
        return client_login(req)
    if req.path == '/search':
        return serp(req, 'google')
    if req.path == '/url':
        q = params(req.query)
        search_log({'t': time.time(), 'engine': 'google', 'q': ' '.join(q.get('kw', '').lower().split()), 'click': q.get('q', '')})
        return ans(302, '', Location=q.get('q', '/'))
    if req.path.startswith('/webmasters/tools/'):
        with lock:
            return webmaster_tools(req)
    raise Fail(404, 'Not found')


def engine(name, path):
    def answer(req):
        if req.path != path:
            raise Fail(404, 'Not found')
        return serp(req, name)
    return answer


SERVICES = {'www.google.com': google, 'toolbarqueries.google.com': toolbar, 'data.alexa.com': alexa,
            'siteanalytics.compete.com': compete, 'search.yahoo.com': engine('yahoo', '/search'),
            'www.bing.com': engine('bing', '/search'), 'search.aol.com': engine('aol', '/aol/search'),
            'www.ask.com': engine('ask', '/web'), 'updates.example': updates, 'licensing.example': licensing}


# ---------------------------------------------------------------- the proxy
class Req:
    def __init__(self, method, host, target, headers, body):
        self.method, self.host, self.headers, self.body = method, host, headers, body
        self.path, _, self.query = target.partition('?')
        self.url = 'http://' + host + target

    def text(self):
        return self.body.decode('utf-8', 'replace')


class Proxy(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    timeout = 300
    tunnel = None
    contexts = {}

    def log_message(self, fmt, *args):
        sys.stderr.write('%s %s%s\n' % (self.log_date_time_string(), '[%s] ' % self.tunnel if self.tunnel else '', fmt % args))

    def do_CONNECT(self):
        host = self.path.rsplit(':', 1)[0].lower()
        cert = os.path.join(STATE, 'certs', host + '.pem')
        if not (host in SERVICES or site_host(host) == host) or not os.path.isfile(cert):
            return self.reply(ans(502, 'Unknown host %s' % host, 'text/plain'))
        if host not in self.contexts:
            ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
            ctx.load_cert_chain(cert, os.path.join(STATE, 'leaf.key'))
            self.contexts[host] = ctx
        self.send_response(200, 'Connection established')
        self.end_headers()
        self.wfile.flush()
        try:
            conn = self.contexts[host].wrap_socket(self.connection, server_side=True)
        except (ssl.SSLError, OSError) as ex:
            self.log_message('TLS with %s failed: %s', host, ex)
            self.close_connection = True
            return
        self.connection, self.tunnel, self.close_connection = conn, host, False
        self.rfile, self.wfile = conn.makefile('rb'), conn.makefile('wb')

    def do_GET(self):
        if self.tunnel:
            host, target = self.tunnel, self.path
        else:
            u = urllib.parse.urlsplit(self.path)
            host, target = (u.hostname or '').lower(), (u.path or '/') + ('?' + u.query if u.query else '')
        if self.headers.get('Transfer-Encoding', '').lower() == 'chunked':
            body = b''
            while True:
                n = int(self.rfile.readline().split(b';')[0], 16)
                body += self.rfile.read(n)
                self.rfile.readline()
                if not n:
                    break
        else:
            body = self.rfile.read(int(self.headers.get('Content-Length') or 0))
        req = Req(self.command, host, target, self.headers, body)
        try:
            out = SERVICES[host](req) if host in SERVICES else None
            if out is None:
                r = fetch(req.url) if host else Resp(0)
                if r.status == 0:
                    out = ans(502, 'Unknown host %s' % host, 'text/plain') if host else ans(404, 'This is a proxy.', 'text/plain')
                else:
                    hd = {'Location': r.location} if r.location else {}
                    if r.mtime:
                        hd['Last-Modified'] = email.utils.formatdate(r.mtime, usegmt=True)
                    out = (r.status, dict(hd, **{'Content-Type': r.ctype}), r.body, r.delay)
        except Fail as ex:
            out = ans(ex.status, ex.text + '\n', 'text/plain')
        except Exception:
            traceback.print_exc()
            out = ans(500, 'Internal error', 'text/plain')
        self.reply(out)

    do_POST = do_PUT = do_DELETE = do_HEAD = do_GET

    def reply(self, out):
        status, headers, body, delay = out
        if delay:
            time.sleep(delay)
        self.send_response(status)
        for k, v in headers.items():
            self.send_header(k, v)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        if self.command != 'HEAD':
            self.wfile.write(body)

    def finish(self):
        super().finish()
        if self.tunnel:
            try:
                self.connection.close()
            except OSError:
                pass


def run_ftp(port):
    from pyftpdlib.authorizers import DummyAuthorizer
    from pyftpdlib.handlers import FTPHandler
    from pyftpdlib.servers import FTPServer
    auth = DummyAuthorizer()
    for a in accounts().get('ftp', []):
        auth.add_user(a['user'], a['password'], WORLD, perm='elradfmwMT')
    FTPHandler.authorizer = auth
    FTPServer(('127.0.0.1', port), FTPHandler).serve_forever()


if __name__ == '__main__':
    cmd = sys.argv[1] if len(sys.argv) > 1 else ''
    if cmd == 'hosts':
        print(' '.join(sorted(SERVICES) + sorted(os.listdir(os.path.join(HERE, 'world')))))
    elif cmd == 'ftp':
        run_ftp(int(sys.argv[2]))
    elif cmd == 'proxy':
        init_state()
        server = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[2])), Proxy)
        server.daemon_threads = True
        server.serve_forever()
    else:
        sys.exit('usage: internet.py proxy PORT | ftp PORT | hosts')
