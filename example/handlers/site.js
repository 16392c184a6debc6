// first script
function first(firstArgument) {
    var firstLocal = firstArgument * 2;
    return firstLocal;
}
