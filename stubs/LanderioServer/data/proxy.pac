// Stands in for the proxy script the remote LANDERIO server publishes: every address is reached directly.
function FindProxyForURL(url, host) {
    return "DIRECT";
}
