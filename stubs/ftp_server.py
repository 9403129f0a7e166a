#!/usr/bin/python3
"""Stand-in for the support FTP server (ftp.logs.example): pyftpdlib on 127.0.0.1:21 with the
account the error log upload sends; uploads land in the folder given as the first argument."""
import os
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

folder = sys.argv[1]
os.makedirs(folder, exist_ok=True)
authorizer = DummyAuthorizer()
authorizer.add_user("YOUR_FTP_USERNAME", "YOUR_FTP_PASSWORD", folder, perm="elradfmw")
FTPHandler.authorizer = authorizer
FTPServer(("127.0.0.1", 21), FTPHandler).serve_forever()
