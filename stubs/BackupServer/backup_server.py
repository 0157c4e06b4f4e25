#!/usr/bin/python3
# Stand-in for the backup server that the accounting program (002) sends its data files to (FormSendToServer, host
# www.fileserver.example) and gets them back from (FormGetFromServer, host www.backup-server.example): an FTP server
# (pyftpdlib, Debian's python3-pyftpdlib) on 127.0.0.1:21, with the two accounts written in the program's code, both in
# one folder (the argument). Run as root (port 21); /etc/hosts points both host names at 127.0.0.1.
import os
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

root = sys.argv[1] if len(sys.argv) > 1 else "/srv/backup-ftp"
os.makedirs(root, exist_ok=True)

authorizer = DummyAuthorizer()
authorizer.add_user("<FTP_USER>", "<FTP_PASSWORD>", root, perm="elradfmwM")  # FormSendToServer: uploads
authorizer.add_user("FTP_USER", "FTP_PASSWORD", root, perm="elr")  # FormGetFromServer: downloads

handler = FTPHandler
handler.authorizer = authorizer
FTPServer(("127.0.0.1", 21), handler).serve_forever()
