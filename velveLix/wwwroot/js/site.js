// velveLix: behaviour shared by the list and card views.
$(function () {
    $('[data-toggle="tooltip"]').tooltip();

    // The cross beside a search box empties it.
    $('[data-clear-input]').on('click', function () {
        $(this).prev('input').val('').focus();
    });

    // The header check box selects every row of the list.
    $('#checkBoxAll').on('click', function () {
        $('.chkCheckBoxId').prop('checked', this.checked);
    });

    // "Usuń zaznaczone" asks to delete the checked rows: DeleteMany?ids=1,2,3&...
    $('#deleteSelected').on('click', function (e) {
        var ids = $('.chkCheckBoxId:checked').map(function () { return this.value; }).get();
        if (ids.length === 0) {
            e.preventDefault();
            alert('Nie zaznaczono żadnego wpisu.');
            return;
        }
        var url = new URL(this.href, window.location.href);
        url.searchParams.set('ids', ids.join(','));
        this.href = url.toString();
    });
});
