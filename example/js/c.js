// third script
function third(thirdArgument) {
    var thirdLocal = thirdArgument - 1;
    return thirdLocal;
}
