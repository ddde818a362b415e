// Źródło osadzonego skryptu ksef-pdf-bridge.js, który KsefPdfGenerator uruchamia w ClearScript V8.
// Budowanie pakuje go z pdfmake i @xmldom/xmldom do obj/ksef-pdf-bridge.js (npm run build).
// Skrypt działa w gołym V8 (bez DOM i Node): brakujące globalne obiekty podaje niżej, zanim załaduje pdfmake.
'use strict';

var g = globalThis;
if (typeof g.self === 'undefined') g.self = g;
if (typeof g.console === 'undefined') g.console = { log: function () {}, warn: function () {}, error: function () {}, info: function () {} };
if (typeof g.setTimeout === 'undefined') {
  // Bez pętli zdarzeń: odroczone wywołanie idzie do kolejki mikrozadań, opóźnienie jest pomijane.
  g.setTimeout = function (fn) {
    var args = Array.prototype.slice.call(arguments, 2);
    Promise.resolve().then(function () { fn.apply(null, args); });
    return 0;
  };
  g.clearTimeout = function () {};
  g.setImmediate = g.setTimeout;
}
if (typeof g.TextDecoder === 'undefined') {
  g.TextDecoder = function (enc) { this.encoding = String(enc || 'utf-8').toLowerCase(); };
  g.TextDecoder.prototype.decode = function (buf) {
    var b = buf ? new Uint8Array(buf.buffer || buf, buf.byteOffset || 0, buf.byteLength) : new Uint8Array(0);
    var s = '', i;
    if (this.encoding === 'utf-16be' || this.encoding === 'utf-16le' || this.encoding === 'utf-16') {
      var be = this.encoding === 'utf-16be';
      for (i = 0; i + 1 < b.length; i += 2) s += String.fromCharCode(be ? (b[i] << 8) | b[i + 1] : b[i] | (b[i + 1] << 8));
      return s;
    }
    if (this.encoding !== 'utf-8' && this.encoding !== 'utf8') {
      for (i = 0; i < b.length; i++) s += String.fromCharCode(b[i]);
      return s;
    }
    for (i = 0; i < b.length; i++) s += '%' + (b[i] < 16 ? '0' : '') + b[i].toString(16);
    try { return decodeURIComponent(s); } catch (e) { return unescape(s); }
  };
}
if (typeof g.TextEncoder === 'undefined') {
  g.TextEncoder = function () { this.encoding = 'utf-8'; };
  g.TextEncoder.prototype.encode = function (str) {
    var s = unescape(encodeURIComponent(String(str || ''))), a = new Uint8Array(s.length);
    for (var i = 0; i < s.length; i++) a[i] = s.charCodeAt(i);
    return a;
  };
}

var pdfMake = require('pdfmake/build/pdfmake');
pdfMake.addVirtualFileSystem(require('pdfmake/build/vfs_fonts'));
var DOMParser = require('@xmldom/xmldom').DOMParser;

// --- odczyt XML (bez względu na przestrzeń nazw) ---
function dzieci(el, nazwa) {
  var w = [];
  if (!el) return w;
  for (var n = el.firstChild; n; n = n.nextSibling)
    if (n.nodeType === 1 && (!nazwa || n.localName === nazwa)) w.push(n);
  return w;
}
function el(rodzic, sciezka) {
  var e = rodzic;
  sciezka.split('/').forEach(function (s) { e = e && dzieci(e, s)[0]; });
  return e || null;
}
function t(rodzic, sciezka) {
  var e = el(rodzic, sciezka);
  return e ? String(e.textContent).trim() : '';
}
function wczytaj(xml) {
  var doc = new DOMParser().parseFromString(String(xml), 'text/xml');
  if (!doc || !doc.documentElement) throw new Error('Nieprawidłowy XML');
  return doc.documentElement;
}

// --- formatowanie po polsku ---
function kwota(s) {
  if (s === '' || s == null) return '';
  var n = Number(String(s).replace(',', '.'));
  if (isNaN(n)) return String(s);
  var c = Math.abs(n).toFixed(2).split('.');
  return (n < 0 ? '-' : '') + c[0].replace(/\B(?=(\d{3})+(?!\d))/g, ' ') + ',' + c[1];
}
function liczba(s) { return String(s || '').replace('.', ','); }

var FORMY_PLATNOSCI = { '1': 'gotówka', '2': 'karta', '3': 'bon', '4': 'czek', '5': 'kredyt', '6': 'przelew', '7': 'mobilna' };
var STAWKI = [
  ['P_13_1', 'P_14_1', '23% lub 22%'], ['P_13_2', 'P_14_2', '8% lub 7%'], ['P_13_3', 'P_14_3', '5%'],
  ['P_13_4', 'P_14_4', 'ryczałt taxi'], ['P_13_5', 'P_14_5', 'procedura OSS'],
  ['P_13_6_1', '', '0% (kraj)'], ['P_13_6_2', '', '0% WDT'], ['P_13_6_3', '', '0% eksport'],
  ['P_13_7', '', 'zwolnione'], ['P_13_8', '', 'np. poza krajem'], ['P_13_9', '', 'np. art. 100 ust. 1 pkt 4'],
  ['P_13_10', '', 'odwrotne obciążenie'], ['P_13_11', '', 'marża']
];

function podmiot(p, tytul) {
  var d = el(p, 'DaneIdentyfikacyjne'), a = el(p, 'Adres'), w = [{ text: tytul, style: 'naglowek' }];
  w.push({ text: t(d, 'Nazwa') || (t(d, 'ImieNazwisko')), bold: true });
  if (t(d, 'NIP')) w.push('NIP: ' + t(d, 'NIP'));
  if (t(d, 'NrVatUE')) w.push('VAT UE: ' + t(d, 'KodUE') + t(d, 'NrVatUE'));
  if (t(d, 'NrID')) w.push('Nr ID: ' + (t(d, 'KodKraju') ? t(d, 'KodKraju') + ' ' : '') + t(d, 'NrID'));
  if (t(a, 'AdresL1')) w.push(t(a, 'AdresL1'));
  if (t(a, 'AdresL2')) w.push(t(a, 'AdresL2') + (t(a, 'KodKraju') && t(a, 'KodKraju') !== 'PL' ? ', ' + t(a, 'KodKraju') : ''));
  var k = el(p, 'DaneKontaktowe');
  if (t(k, 'Email')) w.push('E-mail: ' + t(k, 'Email'));
  if (t(k, 'Telefon')) w.push('Tel.: ' + t(k, 'Telefon'));
  return { stack: w };
}

function faktura(xml, dane) {
  var root = wczytaj(xml), fa = el(root, 'Fa'), tresc = [];
  if (!fa) throw new Error('Brak elementu Fa w XML faktury');
  var rodzaj = t(fa, 'RodzajFaktury'), waluta = t(fa, 'KodWaluty') || 'PLN';
  tresc.push({
    columns: [
      { width: '*', stack: [
        { text: (rodzaj === 'KOR' ? 'Faktura korygująca ' : 'Faktura ') + t(fa, 'P_2'), style: 'tytul' },
        { text: 'Rodzaj: ' + rodzaj, margin: [0, 2, 0, 0] },
        'Data wystawienia: ' + t(fa, 'P_1') + (t(fa, 'P_1M') ? ', ' + t(fa, 'P_1M') : ''),
        t(fa, 'P_6') ? 'Data dostawy / wykonania usługi: ' + t(fa, 'P_6') : ''
      ] },
      { width: 'auto', stack: [
        { text: 'Numer KSeF', style: 'etykieta' },
        { text: dane.nrKSeF || 'OFFLINE', bold: true },
        dane.acquisitionDate ? { text: 'Data przyjęcia w KSeF: ' + dane.acquisitionDate, style: 'etykieta' } : ''
      ] }
    ]
  });
  if (rodzaj === 'KOR') {
    var k = el(fa, 'DaneFaKorygowanej');
    tresc.push({ text: 'Korygowana faktura: ' + t(k, 'NrFaKorygowanej') + ' z dnia ' + t(k, 'DataWystFaKorygowanej')
      + (t(k, 'NrKSeFFaKorygowanej') ? ', nr KSeF ' + t(k, 'NrKSeFFaKorygowanej') : '')
      + (t(fa, 'PrzyczynaKorekty') ? '\nPrzyczyna korekty: ' + t(fa, 'PrzyczynaKorekty') : ''), margin: [0, 6, 0, 0] });
  }
  tresc.push({ columns: [podmiot(el(root, 'Podmiot1'), 'Sprzedawca'), podmiot(el(root, 'Podmiot2'), 'Nabywca')], columnGap: 20, margin: [0, 12, 0, 0] });
  dzieci(root, 'Podmiot3').forEach(function (p) { tresc.push(Object.assign(podmiot(p, 'Podmiot trzeci (rola ' + t(p, 'Rola') + ')'), { margin: [0, 6, 0, 0] })); });

  // pozycje
  var wiersze = [['Lp.', 'Nazwa', 'J.m.', 'Ilość', 'Cena netto', 'Cena brutto', 'Wartość netto', 'Wartość brutto', 'VAT'].map(function (n) { return { text: n, style: 'th' }; })];
  dzieci(fa, 'FaWiersz').forEach(function (w) {
    wiersze.push([t(w, 'NrWierszaFa'), t(w, 'P_7') + (t(w, 'Indeks') ? '\n' + t(w, 'Indeks') : ''), t(w, 'P_8A'),
      { text: liczba(t(w, 'P_8B')), alignment: 'right' }, { text: kwota(t(w, 'P_9A')), alignment: 'right' }, { text: kwota(t(w, 'P_9B')), alignment: 'right' },
      { text: kwota(t(w, 'P_11')), alignment: 'right' }, { text: kwota(t(w, 'P_11A')), alignment: 'right' }, /^\d+$/.test(t(w, 'P_12')) ? t(w, 'P_12') + '%' : t(w, 'P_12')]);
  });
  tresc.push({ text: 'Pozycje', style: 'naglowek', margin: [0, 12, 0, 4] });
  tresc.push({ table: { headerRows: 1, widths: [18, '*', 26, 36, 48, 48, 52, 52, 30], body: wiersze }, style: 'tabela' });

  // podsumowanie stawek
  var sumy = [[{ text: 'Stawka', style: 'th' }, { text: 'Netto', style: 'th' }, { text: 'VAT', style: 'th' }]];
  STAWKI.forEach(function (s) {
    if (t(fa, s[0]) !== '') sumy.push([s[2], { text: kwota(t(fa, s[0])), alignment: 'right' }, { text: s[1] ? kwota(t(fa, s[1])) : '', alignment: 'right' }]);
  });
  tresc.push({ columns: [{ width: '*', text: '' }, { width: 'auto', stack: [
    { table: { headerRows: 1, widths: [110, 70, 70], body: sumy }, style: 'tabela' },
    { text: 'Kwota należności ogółem: ' + kwota(t(fa, 'P_15')) + ' ' + waluta, style: 'razem' }
  ] }], margin: [0, 10, 0, 0] });

  // płatność
  var pl = el(fa, 'Platnosc'), p = [];
  if (pl) {
    if (t(pl, 'Zaplacono') === '1') p.push('Zapłacono ' + t(pl, 'DataZaplaty'));
    dzieci(pl, 'ZaplataCzesciowa').forEach(function (z) {
      p.push('Zapłata częściowa ' + kwota(t(z, 'KwotaZaplatyCzesciowej')) + ' ' + waluta + ' z dnia ' + t(z, 'DataZaplatyCzesciowej')
        + (t(z, 'FormaPlatnosci') ? ', ' + (FORMY_PLATNOSCI[t(z, 'FormaPlatnosci')] || t(z, 'FormaPlatnosci')) : ''));
    });
    if (t(pl, 'FormaPlatnosci')) p.push('Forma płatności: ' + (FORMY_PLATNOSCI[t(pl, 'FormaPlatnosci')] || t(pl, 'FormaPlatnosci')));
    dzieci(pl, 'TerminPlatnosci').forEach(function (z) { p.push('Termin płatności: ' + t(z, 'Termin')); });
    dzieci(pl, 'RachunekBankowy').forEach(function (z) { p.push('Rachunek: ' + t(z, 'NrRB')); });
  }
  if (p.length) tresc.push({ stack: [{ text: 'Płatność', style: 'naglowek' }].concat(p), margin: [0, 10, 0, 0] });

  // stopka
  var st = el(root, 'Stopka'), s = [];
  dzieci(st, 'Informacje').forEach(function (i) { s.push(t(i, 'StopkaFaktury')); });
  if (t(st, 'Rejestry/BDO')) s.push('BDO: ' + t(st, 'Rejestry/BDO'));
  if (s.length) tresc.push({ stack: s, margin: [0, 10, 0, 0], fontSize: 8 });

  // kody QR: kod I (weryfikacja faktury) z numerem KSeF albo OFFLINE, kod II (certyfikat) z napisem CERTYFIKAT
  var kody = [{ width: 'auto', stack: [
    { text: 'Sprawdź, czy Twoja faktura znajduje się w KSeF!', style: 'etykieta' },
    { qr: dane.qrCode, fit: 130, margin: [0, 4, 0, 2] },
    { text: dane.nrKSeF || 'OFFLINE', style: 'podpisQr' }
  ] }];
  if (dane.qr2Code) kody.push({ width: 'auto', stack: [
    { text: 'Zweryfikuj wystawcę faktury', style: 'etykieta' },
    { qr: dane.qr2Code, fit: 130, margin: [0, 4, 0, 2] },
    { text: 'CERTYFIKAT', style: 'podpisQr' }
  ] });
  tresc.push({ columns: kody, columnGap: 30, margin: [0, 16, 0, 0], unbreakable: true });
  return tresc;
}

// UPO: każdy element z wartością (i atrybuty) jako wiersz zwykłej tabeli
function upo(xml) {
  var root = wczytaj(xml), wiersze = [[{ text: 'Element', style: 'th' }, { text: 'Wartość', style: 'th' }]];
  (function idz(e, sciezka) {
    var nazwa = sciezka ? sciezka + ' / ' + e.localName : e.localName, dz = dzieci(e);
    for (var i = 0; e.attributes && i < e.attributes.length; i++) {
      var a = e.attributes[i];
      if (a.name !== 'xmlns' && a.prefix !== 'xmlns') wiersze.push([nazwa + ' @' + a.localName, a.value]);
    }
    if (!dz.length && String(e.textContent).trim() !== '') wiersze.push([nazwa, String(e.textContent).trim()]);
    dz.forEach(function (d) { idz(d, nazwa); });
  })(root, '');
  return [{ text: 'Urzędowe Poświadczenie Odbioru (UPO)', style: 'tytul', margin: [0, 0, 0, 10] },
    { table: { headerRows: 1, widths: ['40%', '60%'], body: wiersze }, style: 'tabela' }];
}

g.KsefPdf = {
  generate: function (xml, type, json) {
    var dane = JSON.parse(json || '{}');
    var tresc = type === 'upo' ? upo(xml) : type === 'invoice' ? faktura(xml, dane) : null;
    if (!tresc) throw new Error('Nieznany rodzaj dokumentu: ' + type);
    return pdfMake.createPdf({
      pageSize: 'A4', pageMargins: [30, 30, 30, 30], content: tresc,
      defaultStyle: { font: 'Roboto', fontSize: 9 },
      styles: {
        tytul: { fontSize: 15, bold: true }, naglowek: { fontSize: 10, bold: true, margin: [0, 0, 0, 2] },
        etykieta: { fontSize: 8, color: '#555555' }, th: { bold: true, fillColor: '#eeeeee' },
        tabela: { fontSize: 8 }, razem: { fontSize: 11, bold: true, alignment: 'right', margin: [0, 6, 0, 0] },
        podpisQr: { fontSize: 8, bold: true, alignment: 'center' }
      }
    }).getBase64();
  }
};
