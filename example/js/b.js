// second script
function second(secondArgument) {
    var secondLocal = secondArgument + 1;
    return secondLocal;
}
