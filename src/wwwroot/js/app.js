// Downloads the content as a file of the given name.
function saveFile(fileName, content) {
    const link = document.createElement("a");
    link.download = fileName;
    link.href = URL.createObjectURL(new Blob([content], { type: "text/plain" }));
    link.click();
    URL.revokeObjectURL(link.href);
}

// Opens the browser's file dialog of the hidden InputFile that Load reads.
function openFilePicker() {
    document.getElementById("filePicker").click();
}
