// Page script of the shop: the cart cookies, the cart's quantities and totals, and placing an order.
// The same rates stand in shoppingCart.aspx.cs, which reckons the total that an order is stored with.
var EVH_RATE = 0.01; // environmental handling fee, share of the products' total
var PST_RATE = 0.08; // provincial sales tax
var GST_RATE = 0.05; // goods and services tax

// Product entries are type,model,quantity; package entries are model,quantity,price,components...
function changeQuantity(cookieName, model, newQuantity) {
    var modelIndex = cookieName === 'productOrders' ? 1 : 0;
    var match = document.cookie.match(new RegExp('(?:^|; )' + cookieName + '=([^;]*)'));
    if (!match) return;
    var entries = match[1].split('|');
    for (var i = 0; i < entries.length; i++) {
        var fields = entries[i].split(',');
        if (fields[modelIndex] === model) {
            fields[modelIndex + 1] = String(newQuantity(parseInt(fields[modelIndex + 1], 10) || 0));
            entries[i] = fields.join(',');
        }
    }
    document.cookie = cookieName + '=' + entries.join('|') + '; path=/';
}

function addToQuantity(cookieName, model, quantity) {
    changeQuantity(cookieName, model, function (old) { return old + (parseInt(quantity, 10) || 0); });
}

function updateQuantity(cookieName, model) {
    var quantity = parseInt(document.getElementById(model).value, 10) || 0;
    changeQuantity(cookieName, model, function () { return quantity; });
    window.location.href = 'shoppingCart.aspx';
}

function updateTotals() {
    if (!document.getElementById('TotalLabel')) return;
    var cents = function (x) { return Math.round(x * 100) / 100; };
    var products = 0;
    var tiles = document.querySelectorAll('.prodTotalPrice');
    for (var i = 0; i < tiles.length; i++) {
        products += parseFloat(tiles[i].textContent.replace('Total: $', '')) || 0;
    }
    products = cents(products);
    var evh = cents(products * EVH_RATE);
    var subtotal = cents(products + evh);
    var pst = cents(subtotal * PST_RATE);
    var gst = cents(subtotal * GST_RATE);
    var total = cents(subtotal + pst + gst);
    var values = { prodTotalLabel: products, EVHLabel: evh, subtotalLabel: subtotal, PSTLabel: pst, GSTLabel: gst, TotalLabel: total };
    for (var id in values) document.getElementById(id).textContent = values[id].toFixed(2);
    document.getElementById('hf').value = total.toFixed(2);
}

function placeOrder(username) {
    if (username === 'notLoggedIn') {
        alert('Please sign in before placing your order.');
        return;
    }
    updateTotals();
}

window.addEventListener('load', updateTotals);
