make -s || exit
python3 stubs/sites.py 8888 yahoo.com & sites=$!
https_proxy=http://127.0.0.1:8888 mono WcfService1.exe & service=$!
url=localhost:8080/Service1.svc
curl -s --retry-connrefused --retry 9 $url 127.0.0.1:8888 >/dev/null
check() {
    answer=$(curl -s $url/$2 "${@:3}")
    [[ $answer == *"$1"* ]] && ((++passed)) || { ((++failed)); echo "FAIL: $answer"; }
}
check '{"EchoWithGetResult":"You said hi"}' echowithget/hi
check '>You said hi<' EchoWithPost -H 'Content-Type: application/xml' \
    -d '<string xmlns="http://schemas.microsoft.com/2003/10/Serialization/">hi</string>'
check 'True + True + False' MakeSomeExternalCall
kill $sites; wait $sites
check 500 MakeSomeExternalCall -o /dev/null -w %{http_code}
kill $service
echo "$((passed)) passed, $((failed)) failed"
((!failed))
