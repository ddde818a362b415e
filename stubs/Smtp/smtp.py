# Stand-in for the user's mail server: Debian's aiosmtpd on 127.0.0.1:2525 that prints each message (to out/logs/smtp.log), takes AUTH PLAIN/LOGIN on the plain connection for one account and mail without a login.
import threading

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Debugging
from aiosmtpd.smtp import AuthResult, LoginPassword

UZYTKOWNIK, HASLO = b"warsztat", b"tajne"


def autoryzacja(serwer, sesja, koperta, mechanizm, dane):
    return AuthResult(success=isinstance(dane, LoginPassword) and dane.login == UZYTKOWNIK and dane.password == HASLO, handled=False)


if __name__ == "__main__":
    Controller(Debugging(), hostname="127.0.0.1", port=2525,
               authenticator=autoryzacja, auth_require_tls=False).start()
    threading.Event().wait()
