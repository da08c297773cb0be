#!/bin/bash
# Test helper: Debian's dovecot as a local IMAPS server on 127.0.0.1:PORT, in the folder DIR, with
# one user (USER, PASSWORD) whose inbox holds one message; its certificate is trusted by Mono.
# Usage: imap-server.sh DIR PORT USER PASSWORD   (runs in the foreground)
set -e
DIR=$(realpath -m "$1"); PORT=$2; USER_NAME=$3; PASSWORD=$4
mkdir -p "$DIR/home/Maildir/new" "$DIR/home/Maildir/cur" "$DIR/home/Maildir/tmp" "$DIR/run"
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1 \
  -keyout "$DIR/key.pem" -out "$DIR/cert.pem" 2> /dev/null
mkdir -p ~/.config/.mono/new-certs/Trust
cp "$DIR/cert.pem" ~/.config/.mono/new-certs/Trust/"$(openssl x509 -hash -noout -in "$DIR/cert.pem")".0
printf 'From: shop@example.com\r\nTo: %s\r\nSubject: Appointment\r\n\r\nTomorrow 10:00 AM\r\n' "$USER_NAME" > "$DIR/home/Maildir/new/1.mail"
NOBODY=$(id -u nobody); NOGROUP=$(id -g nobody)
chown -R "$NOBODY:$NOGROUP" "$DIR/home"
echo "$USER_NAME:{PLAIN}$PASSWORD:$NOBODY:$NOGROUP::$DIR/home" > "$DIR/users"
cat > "$DIR/dovecot.conf" <<CONF
base_dir = $DIR/run
log_path = $DIR/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = required
ssl_cert = <$DIR/cert.pem
ssl_key = <$DIR/key.pem
disable_plaintext_auth = no
first_valid_uid = 1
mail_location = maildir:~/Maildir
passdb {
  driver = passwd-file
  args = $DIR/users
}
userdb {
  driver = passwd-file
  args = $DIR/users
}
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    port = $PORT
    ssl = yes
  }
}
CONF
exec dovecot -F -c "$DIR/dovecot.conf"
