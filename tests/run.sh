#!/bin/bash
# Starts the site as the README does, runs each job through its routes, then stops it.
cd "$(dirname "$0")/.."
setsid bash start.sh > /tmp/restapi-start.log 2>&1 &
trap "kill -- -$!" EXIT
site=http://127.0.0.1:8080/api
files=$(sed -n 's/.*"FilesRoot" value="\(.*\)".*/\1/p' src/Web.config)
for i in $(seq 150); do
  [ "$(curl -s -o /dev/null -w '%{http_code}' -X POST $site/generic)" = 200 ] && break
  sleep 2
done
pass=0 fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: $2"; fi; }
param() { printf '{"paramkey":"%s","paramvalue":"%s"},' "$@" | sed 's/^/[/; s/,$/]/'; }
post() { curl -s -X POST --url-query "parameters=$(param "${@:2}")" $site/$1; }
generic() { curl -s -d "$(param "$@")" $site/generic; }
upload() { curl -s -o /dev/null -w '%{http_code}' --url-query "parameters=$(param filename "$1")" --data-binary @/tmp/offerta $site/upload; }

psql -q restapi -c "DELETE FROM tenders; INSERT INTO tenders VALUES (1, 'chiave1', '2020-01-01'), (2, 'chiave2', '2099-01-01')"
head -c 100000 /dev/urandom > /tmp/offerta
check upload "$(upload '1\\offerta.tender.zip') $(cmp -s /tmp/offerta ${files}1/offerta.tender.zip && echo uguale)" "200 uguale"
check "upload con .." "$(upload ../offerta.tender.zip)" 400

check GareGet "$(generic action GET controller GareGet Id 1)" '[{"Id":"1","TenderKey":"chiave1","Opendate":"2020-01-01 00:00:00"}]'
check "action PUT" "$(generic action PUT controller GareGet | grep -o '"RSTERR","err_description":"[^"]*"')" '"RSTERR","err_description":"Action non prevista: PUT"'
check "procedura mancante" "$(generic action GET controller Nessuna | grep -o '"RSTERR","err_description":"function nessuna() does not exist')" '"RSTERR","err_description":"function nessuna() does not exist'

check encrypt "$(post encrypt filename 1/offerta.tender.zip idgara 1) $(cmp -s /tmp/offerta ${files}1/offerta.tender.zip || echo diverso)" '"true" diverso'
check decrypt "$(post decrypt filename offerta.tender.zip idgara 1) $(cmp -s /tmp/offerta ${files}1/offerta.decrypted && echo uguale)" '"true" uguale'
check "decrypt prima di Opendate" "$(post decrypt filename offerta.tender.zip idgara 2)" '"TooSoon"'

check DispArt "$(generic action EXT controller 'WSdfonline;DispArt' CodArt A100)" '[{"CodArt":"A100","Magazzino":"Milano","Quantita":"12"},{"CodArt":"A100","Magazzino":"Roma","Quantita":"4"}]'
check PrevisioneArrivi "$(generic action EXT controller 'WSdfonline;PrevisioneArrivi' CodArt A100)" '[{"CodArt":"A100","DataArrivo":"2027-01-15","Quantita":"40"}]'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
